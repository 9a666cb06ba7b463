// Stand-in for outside services (not part of the product): the stand-in's data folder (settings, column
// definitions, contacts, queued downloads, sync sessions, uploaded files and its event log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ServiceStandIn
{
    public class DataFolder
    {
        public readonly string Root;

        public DataFolder(string root)
        {
            Root = Path.GetFullPath(root);
            Directory.CreateDirectory(Path.Combine(Root, "sessions"));
        }

        public string PathOf(params string[] parts)
        {
            return Path.Combine(new[] { Root }.Concat(parts.Select(p => string.Join("_", p.Split(Path.GetInvalidFileNameChars())))).ToArray());
        }

        /// <summary>Rows of a tab-separated file under the folder (first line = column names); none when missing.</summary>
        public List<Dictionary<string, string>> Table(params string[] parts)
        {
            var rows = new List<Dictionary<string, string>>();
            string file = PathOf(parts);
            if (!File.Exists(file))
                return rows;
            string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
            string[] head = lines.Length > 0 ? lines[0].Split('\t') : new string[0];
            foreach (string line in lines.Skip(1))
            {
                string[] f = line.Split('\t');
                var row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < head.Length; i++)
                    row[head[i]] = i < f.Length ? f[i] : "";
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>A "name=value" setting of service.ini, read on each call so it can change while running.</summary>
        public string Setting(string name)
        {
            string file = PathOf("service.ini");
            if (!File.Exists(file))
                return null;
            return File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2 && p[0].Trim().Equals(name, StringComparison.OrdinalIgnoreCase)).Select(p => p[1].Trim()).LastOrDefault();
        }

        public bool Flag(string name)
        {
            string v = Setting(name);
            return v == "1" || "true".Equals(v, StringComparison.OrdinalIgnoreCase);
        }

        public string[] List(string name)
        {
            return (Setting(name) ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        public void Record(string what, params object[] details)
        {
            lock (this)
                File.AppendAllText(PathOf("events.log"), DateTime.Now.ToString("s") + "\t" + what + "\t" + string.Join("\t", details.Select(d => d is Array ? string.Join(",", ((Array)d).Cast<object>()) : Convert.ToString(d))) + Environment.NewLine);
        }

        public static string Line(params object[] fields)
        {
            return string.Join("\t", fields.Select(f => Convert.ToString(f).Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' '))) + Environment.NewLine;
        }

        public void Append(string header, string line, params string[] parts)
        {
            lock (this)
            {
                string file = PathOf(parts);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                if (!File.Exists(file))
                    File.WriteAllText(file, header + Environment.NewLine);
                File.AppendAllText(file, line);
            }
        }
    }
}
