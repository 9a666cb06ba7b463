// Stand-in for outside services (not part of the product): the plain HTTP routes of the transfer/update
// service behind Syvetix.GSUtils.Transmit (/transmit/...) and of the GS REST API used by TORVORIO.Messenger.Manager (/gsapi/torvorio/...).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ServiceStandIn
{
    public class HttpRoutes
    {
        readonly DataFolder data;
        readonly ZalsaNexService zalsaNex;
        readonly HttpListener listener = new HttpListener();

        public HttpRoutes(DataFolder data, ZalsaNexService zalsaNex, string prefix)
        {
            this.data = data;
            this.zalsaNex = zalsaNex;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(c));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Close(); }

        void Serve(HttpListenerContext c)
        {
            int status = 200;
            byte[] reply = new byte[0];
            try
            {
                string path = c.Request.Url.AbsolutePath.TrimEnd('/');
                byte[] body;
                using (var ms = new MemoryStream())
                {
                    c.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                var q = c.Request.QueryString;
                if (path == "/transmit/upload" && c.Request.HttpMethod == "POST")
                    Upload(q["folder"], q["name"], q["pcid"], int.Parse(q["part"] ?? "1"), int.Parse(q["parts"] ?? "1"), body);
                else if (path == "/transmit/updates" && c.Request.HttpMethod == "POST")
                    reply = Encoding.UTF8.GetBytes(Updates(Encoding.UTF8.GetString(body)));
                else if (path == "/transmit/file")
                {
                    string file = data.PathOf("updates", q["key"], q["name"]);
                    if (File.Exists(file)) reply = File.ReadAllBytes(file); else status = 404;
                }
                else if (path.StartsWith("/gsapi/torvorio/"))
                {
                    int pcid;
                    lock (zalsaNex.Tokens)
                        zalsaNex.Tokens.TryGetValue((c.Request.Headers["Authorization"] ?? "").Replace("Bearer ", ""), out pcid);
                    string[] parts = path.Substring("/gsapi/torvorio/".Length).Split('/');
                    if (pcid <= 0 || c.Request.Headers["ParentCompanyID"] != pcid.ToString())
                        status = 401;
                    else if (c.Request.HttpMethod == "POST" && parts[0] == "gshashlog" && parts.Length == 2 && parts[1] == pcid.ToString())
                        data.Append("Time\tJson", DataFolder.Line(DateTime.Now.ToString("s"), Encoding.UTF8.GetString(body)), "gsapi", "gshashlog", pcid + ".tsv");
                    else
                    {
                        string file = data.PathOf(new[] { "gsapi", pcid.ToString() }.Concat(parts).ToArray());
                        if (c.Request.HttpMethod == "GET" && File.Exists(file)) reply = File.ReadAllBytes(file); else status = 404;
                    }
                }
                else
                    status = 404;
            }
            catch (Exception ex)
            {
                status = 500;
                reply = Encoding.UTF8.GetBytes(ex.Message);
            }
            Console.WriteLine("{0} {1} -> {2}", c.Request.HttpMethod, c.Request.Url.PathAndQuery, status);
            c.Response.StatusCode = status;
            c.Response.ContentLength64 = reply.Length;
            c.Response.OutputStream.Write(reply, 0, reply.Length);
            c.Response.Close();
        }

        /// <summary>Keeps each part; once all parts of a file are in, joins them into uploads/folder/name.</summary>
        void Upload(string folder, string name, string pcid, int part, int parts, byte[] body)
        {
            string file = data.PathOf("uploads", folder ?? "", Path.GetFileName(name));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file + ".part" + part, body);
            lock (this)
            {
                if (!Enumerable.Range(1, parts).All(i => File.Exists(file + ".part" + i)))
                    return;
                using (var all = File.Create(file))
                    for (int i = 1; i <= parts; i++)
                    {
                        byte[] b = File.ReadAllBytes(file + ".part" + i);
                        all.Write(b, 0, b.Length);
                        File.Delete(file + ".part" + i);
                    }
            }
            data.Record("SupportUpload", folder, name, pcid, new FileInfo(file).Length);
        }

        /// <summary>For each request key, the files kept in updates/key/ that the caller lacks or holds in another version.</summary>
        string Updates(string body)
        {
            var sb = new StringBuilder();
            var lines = body.Split('\n').Select(l => l.TrimEnd('\r').Split('\t')).Where(f => f.Length == 3).ToList();
            foreach (string key in lines.Select(f => f[0]).Distinct())
            {
                string dir = data.PathOf("updates", key);
                if (!Directory.Exists(dir))
                    continue;
                foreach (string file in Directory.GetFiles(dir))
                {
                    string name = Path.GetFileName(file), md5;
                    using (var h = MD5.Create())
                    using (var fs = File.OpenRead(file))
                        md5 = BitConverter.ToString(h.ComputeHash(fs)).Replace("-", "");
                    if (lines.Any(f => f[0] == key && f[1].Equals(name, StringComparison.OrdinalIgnoreCase) && f[2].Equals(md5, StringComparison.OrdinalIgnoreCase)))
                        continue;
                    string kind = name.EndsWith(".sql", StringComparison.OrdinalIgnoreCase) ? "SQL" : name.EndsWith(".cnk", StringComparison.OrdinalIgnoreCase) ? "CNK" : "FILE";
                    sb.Append(key).Append('\t').Append(name).Append('\t').Append(kind).Append('\t').Append(kind == "FILE" ? "1" : "0").Append('\n');
                }
            }
            return sb.ToString();
        }
    }
}
