using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Syvetix.GSUtils
{
	/// <summary>
	/// One log file on disk. Logger and MultiLogger share the instance when they name the same path,
	/// and every write takes its lock, so the worker threads can log at once.
	/// </summary>
	internal class LogFile
	{
		private const string StampFormat = "yyyy-MM-dd HH:mm:ss.fff";
		private static readonly Dictionary<string, LogFile> open = new Dictionary<string, LogFile>(StringComparer.OrdinalIgnoreCase);
		public readonly string FullPath;
		public bool Echo;
		private bool written;

		private LogFile(string fullPath) { FullPath = fullPath; }

		/// <summary>
		/// Opens (or reuses) the log at path. Without append, or once the log's first entry is older
		/// than purgeAfterMinutes (0 = never), the old file is rotated into "path.N.old" archives.
		/// </summary>
		public static LogFile Open(string path, bool append, int maxArchives, int purgeAfterMinutes)
		{
			string full = Path.GetFullPath(path);
			lock (open)
			{
				LogFile lf;
				if (open.TryGetValue(full, out lf))
				{
					if (!append && !lf.written && File.Exists(full))
						Archive(full, maxArchives);
					return lf;
				}
				string dir = Path.GetDirectoryName(full);
				if (!string.IsNullOrEmpty(dir))
					Directory.CreateDirectory(dir);
				if (File.Exists(full) && (!append || (purgeAfterMinutes > 0 && FirstEntryTime(full) < DateTime.Now.AddMinutes(-purgeAfterMinutes))))
					Archive(full, maxArchives);
				lf = new LogFile(full);
				open[full] = lf;
				return lf;
			}
		}

		public static LogFile Find(string path)
		{
			lock (open)
			{
				LogFile lf;
				return open.TryGetValue(Path.GetFullPath(path), out lf) ? lf : null;
			}
		}

		private static DateTime FirstEntryTime(string full)
		{
			using (var sr = new StreamReader(new FileStream(full, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				string line = sr.ReadLine();
				DateTime t;
				if (line != null && line.Length >= StampFormat.Length && DateTime.TryParseExact(line.Substring(0, StampFormat.Length), StampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
					return t;
			}
			return File.GetLastWriteTime(full);
		}

		private static void Archive(string full, int maxArchives)
		{
			if (maxArchives < 1)
			{
				File.Delete(full);
				return;
			}
			File.Delete(full + "." + maxArchives + ".old");
			for (int i = maxArchives - 1; i >= 1; i--)
				if (File.Exists(full + "." + i + ".old"))
					File.Move(full + "." + i + ".old", full + "." + (i + 1) + ".old");
			File.Move(full, full + ".1.old");
		}

		public void Write(string text)
		{
			string line = DateTime.Now.ToString(StampFormat, CultureInfo.InvariantCulture) + " [" + Thread.CurrentThread.ManagedThreadId + "] " + text + Environment.NewLine;
			lock (this)
			{
				try
				{
					using (var fs = new FileStream(FullPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
					using (var sw = new StreamWriter(fs))
						sw.Write(line);
					written = true;
				}
				catch (IOException) { }
				catch (UnauthorizedAccessException) { }
				if (Echo)
					Console.Write(line);
			}
		}

		public static string Join(string msg, Exception ex)
		{
			return ex == null ? msg : msg + Environment.NewLine + ex;
		}

		public static string Format(string format, object[] args)
		{
			return args == null || args.Length == 0 ? format : string.Format(format, args);
		}
	}

	/// <summary>
	/// The process's single default log. Nothing is written until StartLogging has opened a file.
	/// </summary>
	public static class Logger
	{
		private static LogFile log;
		private static bool dualWrite;

		/// <summary>How many rotated copies (file.1.old ... file.N.old) are kept.</summary>
		public static int MaxArchives { get; set; } = 1;

		/// <summary>Also echo every entry to the console.</summary>
		public static bool DualWrite
		{
			get { return dualWrite; }
			set { dualWrite = value; if (log != null) log.Echo = value; }
		}

		public static void StartLogging(string path)
		{
			StartLogging(path, true, 0);
		}

		public static void StartLogging(string path, bool append, int purgeAfterMinutes)
		{
			if (path == null)
				return;
			log = LogFile.Open(path, append, MaxArchives, purgeAfterMinutes);
			log.Echo |= dualWrite;
		}

		/// <summary>Starts logging to file (a bare name goes in TFCUserApplicationDirectory) unless a log is open.</summary>
		public static void StartLoggingIfNot(string file)
		{
			if (log == null)
				StartLogging(Path.IsPathRooted(file) ? file : Path.Combine(GeneralProperties.TFCUserApplicationDirectory, file));
		}

		public static void WriteToLog(string msg)
		{
			log?.Write(msg);
		}

		public static void WriteToLog(string msg, Exception ex)
		{
			log?.Write(LogFile.Join(msg, ex));
		}

		public static void WriteToLog(Exception ex, string msg)
		{
			log?.Write(LogFile.Join(msg, ex));
		}
	}

	/// <summary>
	/// Several named logs at once. The first argument of WriteToLog is a name registered by
	/// StartLogging ("MASTER_LOG", "ABRIDGED_LOG", ...) or a file path; an unknown name goes to
	/// MASTER_LOG, an unknown path is opened as a log of its own, and null is ignored.
	/// </summary>
	public static class MultiLogger
	{
		private const string MASTER_LOG = "MASTER_LOG";
		public const string ABRIDGED_LOG = "ABRIDGED_LOG";
		public const string SCRIPTS_LOG = "SCRIPTS_LOG";
		public const string UNABRIDGED_LOG = "UNABRIDGED_LOG";

		private class Entry
		{
			public LogFile File;
			public string Name;
			public bool CopyToMaster;
		}

		private static readonly Dictionary<string, Entry> logs = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Registers the log at path under name. append=false starts a fresh file (the old one is
		/// archived); copyToMaster also writes each entry to MASTER_LOG, the unabridged log.
		/// </summary>
		public static void StartLogging(string path, string name, bool append, bool copyToMaster = false)
		{
			if (path == null || name == null)
				return;
			var e = new Entry { File = LogFile.Open(path, append, Logger.MaxArchives, 0), Name = name, CopyToMaster = copyToMaster };
			lock (logs)
				logs[name] = e;
		}

		private static Entry Resolve(string log)
		{
			if (log == null)
				return null;
			lock (logs)
			{
				Entry e;
				if (logs.TryGetValue(log, out e))
					return e;
				bool isPath = Path.IsPathRooted(log) || log.IndexOfAny(new[] { '\\', '/' }) >= 0 || log.EndsWith(".log", StringComparison.OrdinalIgnoreCase);
				if (isPath)
				{
					string full = Path.GetFullPath(log);
					foreach (Entry reg in logs.Values)
						if (string.Equals(reg.File.FullPath, full, StringComparison.OrdinalIgnoreCase))
							return reg;
					e = new Entry { File = LogFile.Find(full) ?? LogFile.Open(full, true, Logger.MaxArchives, 0), Name = Path.GetFileName(full) };
					logs[log] = e;
					return e;
				}
				logs.TryGetValue(MASTER_LOG, out e);
				return e;
			}
		}

		private static void Write(string log, string text)
		{
			Entry e = Resolve(log);
			if (e == null)
				return;
			e.File.Write(text);
			if (e.CopyToMaster)
			{
				Entry master;
				lock (logs)
					logs.TryGetValue(MASTER_LOG, out master);
				if (master != null && master.File != e.File)
					master.File.Write("[" + e.Name + "] " + text);
			}
		}

		public static void WriteToLog(string log, string msg)
		{
			Write(log, msg);
		}

		public static void WriteToLog(string log, string msg, Exception ex)
		{
			Write(log, LogFile.Join(msg, ex));
		}

		public static void WriteToLog(string log, Exception ex, string msg)
		{
			Write(log, LogFile.Join(msg, ex));
		}

		public static void WriteToLog(string log, string format, Exception ex, params string[] args)
		{
			Write(log, LogFile.Join(LogFile.Format(format, args), ex));
		}

		public static void WriteToLog(string log, string format, params object[] args)
		{
			Write(log, LogFile.Format(format, args));
		}
	}
}
