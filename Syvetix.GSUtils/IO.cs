using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace Syvetix.GSUtils.IO
{
	/// <summary>
	/// Reads the first sheet of an .xls/.xlsx workbook as a table: the first row holds the column
	/// names (Headers), each ReadLine returns the next row by name, or null after the last row.
	/// </summary>
	public class TableFileXLReader2 : IDisposable
	{
		private readonly FileStream stream;
		private readonly IExcelDataReader reader;
		public List<string> Headers = new List<string>();

		public TableFileXLReader2(string path)
		{
			stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			reader = ExcelReaderFactory.CreateReader(stream);
			if (reader.Read())
				for (int i = 0; i < reader.FieldCount; i++)
					Headers.Add(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture).Trim());
		}

		public Dictionary<string, string> ReadLine()
		{
			return ReadLine(false);
		}

		/// <param name="emptyAsNull">give empty cells as null instead of ""</param>
		public Dictionary<string, string> ReadLine(bool emptyAsNull)
		{
			if (!reader.Read())
				return null;
			var row = new Dictionary<string, string>();
			for (int i = 0; i < Headers.Count; i++)
			{
				string v = i < reader.FieldCount ? Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture) : "";
				row[Headers[i]] = emptyAsNull && string.IsNullOrEmpty(v) ? null : v ?? "";
			}
			return row;
		}

		public void Close()
		{
			reader.Dispose();
			stream.Dispose();
		}

		public void Dispose()
		{
			Close();
		}
	}

	/// <summary>Reads a delimited text file whose first line holds the column names; ReadLine returns null at the end.</summary>
	public class TableFileTabDelimitedReader2 : IDisposable
	{
		private readonly StreamReader reader;
		private readonly char delimiter;
		public List<string> Headers = new List<string>();

		/// <summary>Without a delimiter, a .csv file is read comma-separated and any other tab-separated.</summary>
		public TableFileTabDelimitedReader2(string path)
			: this(path, Path.GetExtension(path).ToLower() == ".csv" ? ',' : '\t')
		{
		}

		public TableFileTabDelimitedReader2(string path, char delimiter)
		{
			this.delimiter = delimiter;
			reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
			string first = reader.ReadLine();
			if (first != null)
				foreach (string h in first.Split(delimiter))
					Headers.Add(h.Trim().Trim('"'));
		}

		public Dictionary<string, string> ReadLine()
		{
			string line = reader.ReadLine();
			if (line == null)
				return null;
			string[] cells = line.Split(delimiter);
			var row = new Dictionary<string, string>();
			for (int i = 0; i < Headers.Count; i++)
				row[Headers[i]] = i < cells.Length ? cells[i].Trim('"') : "";
			return row;
		}

		public void Close()
		{
			reader.Dispose();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
