using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using ElreNo;
using ICSharpCode.SharpZipLib.Zip;
using QuaraNo.GOSyncWebSecureService;
using Xunit;

namespace Syvetix.Tests.Engine
{
	public class SyncEngineTests
	{
		static DataTable SampleTable(int rows)
		{
			var dt = new DataTable("GO_Employees");
			dt.Columns.Add("ID", typeof(int));
			dt.Columns.Add("Name", typeof(string));
			dt.Columns.Add("Pay", typeof(decimal));
			for (int i = 0; i < rows; i++)
				dt.Rows.Add(i, "Employee " + i, i * 1.25m);
			return dt;
		}

		static void AssertSameRows(DataTable expected, DataTable actual)
		{
			Assert.Equal(expected.Rows.Count, actual.Rows.Count);
			for (int i = 0; i < expected.Rows.Count; i++)
				Assert.Equal(expected.Rows[i].ItemArray, actual.Rows[i].ItemArray);
		}

		[Fact]
		public void UploadFormatRoundTripsThroughDownloadUnpacker()
		{
			DataTable dt = SampleTable(20000);
			long raw, packed;
			DataTable compressed = SyncUtils.CompressDataTable(dt, "GO_Employees", out raw, out packed, Encoding.UTF8);

			Assert.Equal(1, compressed.Rows.Count);
			Assert.True(packed < raw);
			AssertSameRows(dt, SyncUtils.DecompressDataTable(compressed));
		}

		[Fact]
		public void TwoRowDownloadPageIsGZippedDataSetXml()
		{
			DataTable dt = SampleTable(50);
			var ds = new DataSet("page");
			ds.Tables.Add(dt);
			var gz = new MemoryStream();
			using (var zip = new GZipStream(gz, CompressionMode.Compress, true))
				ds.WriteXml(zip, XmlWriteMode.WriteSchema);
			var page = new DataTable();
			page.Columns.Add("CompressedData", typeof(byte[]));
			page.Rows.Add(gz.ToArray());
			page.Rows.Add(new byte[0]);

			AssertSameRows(dt, SyncUtils.DecompressDataTable(page));
		}

		[Fact]
		public void BulkFileRowsFollowServerColumnOrderAndTypes()
		{
			// Server definitions skip OrdinalPosition 3 (a dropped column) and list Flag, which the query lacks.
			string json = "[{\"TableName\":\"Pays\",\"ColumnName\":\"Name\",\"DataType\":\"nvarchar\",\"OrdinalPosition\":6}," +
				"{\"TableName\":\"Pays\",\"ColumnName\":\"ID\",\"DataType\":\"int\",\"OrdinalPosition\":1}," +
				"{\"TableName\":\"Pays\",\"ColumnName\":\"Big\",\"DataType\":\"bigint\",\"OrdinalPosition\":2}," +
				"{\"TableName\":\"Pays\",\"ColumnName\":\"Photo\",\"DataType\":\"image\",\"OrdinalPosition\":4}," +
				"{\"TableName\":\"Pays\",\"ColumnName\":\"Flag\",\"DataType\":\"bool\",\"OrdinalPosition\":5}," +
				"{\"TableName\":\"Pays\",\"ColumnName\":\"SyncID\",\"DataType\":\"int\",\"OrdinalPosition\":7}," +
				"{\"TableName\":\"Pays\",\"ColumnName\":\"CompanyID\",\"DataType\":\"nvarchar\",\"OrdinalPosition\":8}]";
			SyncColumnInfo[] infos = ServiceStack.Text.JsonSerializer.DeserializeFromStream<SyncColumnInfo[]>(new MemoryStream(Encoding.UTF8.GetBytes(json)));
			var defs = new Dictionary<string, List<SyncColumnInfo>> { { "Pays", new List<SyncColumnInfo>(infos) } };
			typeof(SyncUtils).GetField("TableDefinitions", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, defs);

			var src = new DataTable("GO_Pays");
			src.Columns.Add("ID", typeof(int));
			src.Columns.Add("Big", typeof(long));
			src.Columns.Add("Photo", typeof(byte[]));
			src.Columns.Add("Name", typeof(string));
			src.Rows.Add(0, 12345678901L, new byte[] { 1, 23 }, "Zoë\tLee");
			src.Rows.Add(7, 5L, new byte[] { 12, 3 }, "");
			Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software", "Connector"));

			string path = SyncUtils.CreateBulkToSyncPartialFile(41, 1, src, 3, "C1", null);
			try
			{
				Assert.EndsWith("41_GO_Pays_3.dat", path);
				var zin = new ZipInputStream(File.OpenRead(path));
				Assert.Equal("GO_Pays", zin.GetNextEntry().Name);
				string text = new StreamReader(zin, Encoding.UTF8).ReadToEnd();
				zin.Close();
				Assert.Equal("0\t12345678901\tARc=\t\tZoë Lee\t41\tC1" + Environment.NewLine + "7\t5\tDAM=\t\t \t41\tC1" + Environment.NewLine, text);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void AppCacheKeepsSavedValuesAndRewritesACorruptFile()
		{
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Connector\\Settings.xml");
			byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
			FieldInfo cached = typeof(AppDataCache).GetField("_UserAppData", BindingFlags.NonPublic | BindingFlags.Static);
			try
			{
				AppDataCache.UpdateLastPCID(4711);
				AppDataCache.UpdateLastSerialNumber("SN-9");
				AppDataCache.SaveUserAppData();
				cached.SetValue(null, null);
				Assert.Equal(4711, AppDataCache.UserAppData.LastPCID);
				Assert.Equal("SN-9", AppDataCache.UserAppData.LastSerialNumber);

				File.WriteAllText(file, "<AppData><LastPCID>oops");
				cached.SetValue(null, null);
				Assert.Equal(0, AppDataCache.UserAppData.LastPCID);
				using (var fs = File.OpenRead(file))
					Assert.Equal(0, ((AppData)new XmlSerializer(typeof(AppData)).Deserialize(fs)).LastPCID);
			}
			finally
			{
				cached.SetValue(null, null);
				if (saved != null)
					File.WriteAllBytes(file, saved);
				else
					File.Delete(file);
			}
		}
	}
}
