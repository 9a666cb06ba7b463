using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Syvetix.GSUtils
{
	/// <summary>How an updater is run: no/yes ask or answer the prompts, forced updates without asking, silentcheck waits for a click.</summary>
	public enum SilentModes { no, yes, forced, silentcheck }

	/// <summary>One file or script the update service offers for a request key.</summary>
	public class Update
	{
		public string Key, FileName, Kind, TargetDir;
		public bool Transparent;
	}

	public class UpdateCollection : List<Update>
	{
		public bool HasSQL { get { return this.Any(u => u.Kind == "SQL"); } }
		public bool HasCNK { get { return this.Any(u => u.Kind == "CNK"); } }
		public bool AllUpdatesTransparent { get { return this.All(u => u.Transparent); } }
	}

	/// <summary>
	/// Talks to the Syvetix transfer service over HTTP. Its base address is the appSetting
	/// "TransmitServiceUrl". Routes:
	/// POST upload?folder=&amp;name=&amp;pcid=&amp;part=&amp;parts= (body: bytes);
	/// POST updates?db=&amp;pcid=&amp;mode= (body: "key\tfile\tmd5" lines; reply: "key\tfile\tkind\ttransparent" lines, kind FILE/SQL/CNK);
	/// GET file?key=&amp;name= (reply: the file's bytes).
	/// </summary>
	public static class Transmit
	{
		public class FileInfoRequest
		{
			public string Path, Key;
		}

		public class FileInfoRequestCollection : List<FileInfoRequest>
		{
			public void AddFileRequest(string path, string key)
			{
				Add(new FileInfoRequest { Path = path, Key = key });
			}
		}

		public class UpdateHistoryCollection
		{
			public enum TimeInterval { EveryTime, EveryHour, EveryDay, EveryWeek, EveryMonth }
		}

		private static List<string> uploadFiles = new List<string>();
		private static List<string> tempFiles = new List<string>();

		private static string ServiceUrl
		{
			get
			{
				string url = ConfigurationManager.AppSettings["TransmitServiceUrl"];
				if (string.IsNullOrEmpty(url))
					throw new InvalidOperationException("No transfer service address: set appSetting TransmitServiceUrl.");
				return url.TrimEnd('/') + "/";
			}
		}

		private static string Query(params object[] pairs)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < pairs.Length; i += 2)
				sb.Append(i == 0 ? "?" : "&").Append(pairs[i]).Append('=').Append(Uri.EscapeDataString(Convert.ToString(pairs[i + 1], CultureInfo.InvariantCulture) ?? ""));
			return sb.ToString();
		}

		public static void StartCollectingUploads()
		{
			uploadFiles = new List<string>();
			tempFiles = new List<string>();
		}

		public static void AddUploadFile(string path)
		{
			uploadFiles.Add(path);
		}

		/// <summary>Runs sql and queues its rows as a tab-delimited file called name (header line first); pageSize rows are written per flush.</summary>
		public static void AddUploadFile(string sql, string name, SqlConnection con, int pageSize = 1000)
		{
			string dir = Path.Combine(Path.GetTempPath(), "GSUploads");
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, Regex.Replace(name, "[\\\\/:*?\"<>|]", "_"));
			using (var cmd = new SqlCommand(sql, con))
			using (SqlDataReader r = cmd.ExecuteReader())
			using (var sw = new StreamWriter(file, false, Encoding.UTF8))
			{
				sw.WriteLine(string.Join("\t", Enumerable.Range(0, r.FieldCount).Select(r.GetName)));
				int rows = 0;
				var values = new object[r.FieldCount];
				while (r.Read())
				{
					r.GetValues(values);
					sw.WriteLine(string.Join("\t", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace("\r", " ").Replace("\n", " "))));
					if (++rows % Math.Max(pageSize, 1) == 0)
						sw.Flush();
				}
			}
			uploadFiles.Add(file);
			tempFiles.Add(file);
		}

		/// <summary>
		/// Sends the queued files to folder on the service, zipped into one archive when compress is
		/// set, in parts of at most maxSize bytes; deleteAfter removes the queued files once sent.
		/// progress may be a ProgressBar stepped once per part.
		/// </summary>
		public static void PerformUploads(string folder, bool deleteAfter, bool compress, int maxSize, object progress, int parentCompanyID)
		{
			var payloads = new List<KeyValuePair<string, byte[]>>();
			if (compress)
			{
				using (var ms = new MemoryStream())
				{
					using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
						foreach (string f in uploadFiles.Where(File.Exists))
							using (Stream e = zip.CreateEntry(Path.GetFileName(f)).Open())
							using (var src = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
								src.CopyTo(e);
					payloads.Add(new KeyValuePair<string, byte[]>(DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".zip", ms.ToArray()));
				}
			}
			else
				foreach (string f in uploadFiles.Where(File.Exists))
					using (var src = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					using (var ms = new MemoryStream())
					{
						src.CopyTo(ms);
						payloads.Add(new KeyValuePair<string, byte[]>(Path.GetFileName(f), ms.ToArray()));
					}
			int size = maxSize > 0 ? maxSize : int.MaxValue;
			using (var wc = new WebClient())
			{
				foreach (var p in payloads)
				{
					int parts = Math.Max(1, (p.Value.Length + size - 1) / size);
					for (int i = 0; i < parts; i++)
					{
						byte[] chunk = p.Value.Skip(i * size).Take(size).ToArray();
						wc.UploadData(ServiceUrl + "upload" + Query("folder", folder, "name", p.Key, "pcid", parentCompanyID, "part", i + 1, "parts", parts), "POST", chunk);
						var bar = progress as ProgressBar;
						if (bar != null && bar.Value < bar.Maximum)
							bar.Value++;
					}
				}
			}
			foreach (string f in deleteAfter ? uploadFiles : tempFiles)
				File.Delete(f);
			StartCollectingUploads();
		}

		public static UpdateCollection GetNeededUpdates2(FileInfoRequestCollection requests, string db)
		{
			return GetNeededUpdates3(requests, db, 0, null);
		}

		/// <summary>Sends the service each request key with the files (and their MD5) in its folder, and returns what it says is newer.</summary>
		public static UpdateCollection GetNeededUpdates3(FileInfoRequestCollection requests, string db, int parentCompanyID, object mode)
		{
			var body = new StringBuilder();
			foreach (FileInfoRequest req in requests)
			{
				body.Append(req.Key).Append("\t\t\n");
				if (req.Path != null && Directory.Exists(req.Path))
					foreach (string f in Directory.GetFiles(req.Path))
						using (var md5 = MD5.Create())
						using (var fs = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
							body.Append(req.Key).Append('\t').Append(Path.GetFileName(f)).Append('\t').Append(BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "")).Append('\n');
			}
			string reply;
			using (var wc = new WebClient())
				reply = Encoding.UTF8.GetString(wc.UploadData(ServiceUrl + "updates" + Query("db", db, "pcid", parentCompanyID, "mode", mode), "POST", Encoding.UTF8.GetBytes(body.ToString())));
			var updates = new UpdateCollection();
			foreach (string line in reply.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
			{
				string[] f = line.Split('\t');
				FileInfoRequest req = requests.FirstOrDefault(r => r.Key == f[0]);
				updates.Add(new Update { Key = f[0], FileName = f[1], Kind = f[2].ToUpperInvariant(), Transparent = f.Length > 3 && (f[3] == "1" || f[3].Equals("true", StringComparison.OrdinalIgnoreCase)), TargetDir = req?.Path });
			}
			return updates;
		}

		/// <summary>
		/// Downloads each update: files (and CNKs) land as "name.upd" beside the file they replace, for
		/// the updater to rename once the apps are closed; SQL scripts run on con, batch by batch
		/// ("GO" lines). With transparentOnly, updates that need the user are skipped.
		/// </summary>
		public static void ApplyUpdates(UpdateCollection updates, bool transparentOnly, ProgressBar prog, Label status, SqlConnection con)
		{
			if (prog != null)
			{
				prog.Value = 0;
				prog.Maximum = updates.Count;
			}
			using (var wc = new WebClient())
			{
				foreach (Update u in updates)
				{
					if (transparentOnly && !u.Transparent)
						continue;
					if (status != null)
					{
						status.Text = "Applying " + u.FileName;
						Application.DoEvents();
					}
					byte[] data = wc.DownloadData(ServiceUrl + "file" + Query("key", u.Key, "name", u.FileName));
					if (u.Kind == "SQL")
					{
						foreach (string batch in Regex.Split(Encoding.UTF8.GetString(data), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => b.Trim().Length > 0))
							using (var cmd = new SqlCommand(batch, con))
								cmd.ExecuteNonQuery();
					}
					else
					{
						Directory.CreateDirectory(u.TargetDir);
						File.WriteAllBytes(Path.Combine(u.TargetDir, u.FileName + ".upd"), data);
					}
					MultiLogger.WriteToLog("MASTER_LOG", "Applied update " + u.Key + "/" + u.FileName);
					if (prog != null && prog.Value < prog.Maximum)
						prog.Value++;
				}
			}
		}
	}
}
