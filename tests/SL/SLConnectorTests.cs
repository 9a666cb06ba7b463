using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GOSync;
using IGOConnector;
using SL_GOConnector;
using Xunit;

namespace Syvetix.Tests.SL
{
	public class SLConnectorTests
	{
		static readonly SLTheirCompany Company = new SLTheirCompany("0010", "Main Co", "", "SLAPP");

		// The host lists the connector and shows its screens; what is typed and ticked lands in the settings it saves.
		[Fact]
		public void ScreensOpenAndWriteTheirSettings()
		{
			var connector = new SL_Connector();
			connector.InitializeFromSettings(new SLConnectorSettings { Server = "saved", Username = "sa", CurrentlySyncingSLIDs = new List<SLTheirCompany> { Company } });
			var settings = (SLConnectorSettings)connector.DataSourceSettings;
			using (var form = new Form())
			{
				form.Controls.Add(connector.ConnectionControl);
				form.Show();
				Assert.Equal("saved", connector.ConnectionControl.Controls["txtServer"].Text);
				connector.ConnectionControl.Controls["txtServer"].Text = "np:nosqlserver";
				Assert.ThrowsAny<Exception>(() => connector.ValidateConnection()); // no SQL Server here (named pipes fail at once under Mono)
				Assert.Equal("np:nosqlserver", settings.Server);

				connector.SetupConfigControl2();
				form.Controls.Add(connector.ConfigurationControl2);
				((CheckBox)connector.ConfigurationControl2.Controls.Find("cbShowSpecialMapping", true)[0]).Checked = true;
			}
			Assert.True(settings.showSpecialMapping());
			Assert.True(settings.LimitingFactor.LimitingValues.ContainsKey(Company));
			Assert.Equal("Dynamics SL", connector.ToString());
		}

		// This source holds no Solomon sync: sync members say so through the host's sync error path.
		[Fact]
		public void SyncMembersReportThatThereIsNoSolomonSync()
		{
			var ex = Assert.Throws<PPSyncException>(() => new SL_Connector().AreThereAnyObviousChangesOfPaycheckDataChanges(Company));
			Assert.Contains("Dynamics SL", ex.UserFriendlyErrorMessage);
		}

		// A sync with Dynamics SL as data source (no SL company chosen) gets that report, not "completed successfully".
		[Fact]
		public void SyncReportsThatThereIsNoSolomonSync()
		{
			var ex = Assert.Throws<PPSyncException>(() => InvisibleFunctions.PerformSync(new GOWizState(), new SL_Connector(), true, false, 0));
			Assert.Contains("no Dynamics SL sync", ex.UserFriendlyErrorMessage);
		}
	}

	public class Employee940Tests
	{
		static DataTable QuarterRows()
		{
			var table = new DataTable();
			foreach (var c in new[] { "EmployeeId", "EmployeeEndDate", "RptYr", "RptQtr", "QTDFICAWages", "YTDFICAWages" })
				table.Columns.Add(c);
			return table;
		}

		// Each employee's year-end FICA wages not matched by its quarters are spread over the quarters, the last employee's too.
		[Fact]
		public void EveryEmployeeGetsItsQuarterlyCorrection()
		{
			DataTable table = QuarterRows();
			foreach (var emp in new[] { "A", "B" })
				for (int q = 1; q <= 4; q++)
					table.Rows.Add(emp, "2030-01-01", 2025, q, 100m, 500m);

			List<Employee940Info> list = Employee940Info.Fill940Employees(new GSSqlDataReader(table.CreateDataReader()));

			Assert.Equal(2, list.Count);
			Assert.All(list, e => Assert.Equal(new[] { 125m, 125m, 125m, 125m }, new[] { e.Qtr1FICA, e.Qtr2FICA, e.Qtr3FICA, e.Qtr4FICA }));
		}

		// A year-end total below the quarters is taken from the quarters worked, not those after the employee ended.
		[Fact]
		public void AnExcessIsTakenOnlyFromTheQuartersBeforeTheEndDate()
		{
			DataTable table = QuarterRows();
			table.Rows.Add("A", "2025-05-15", 2025, 1, 0m, 240m);
			table.Rows.Add("A", "2025-05-15", 2025, 2, 300m, 240m);
			table.Rows.Add("A", "2025-05-15", 2025, 3, 0m, 240m);
			table.Rows.Add("A", "2025-05-15", 2025, 4, 0m, 240m);

			Employee940Info e = Employee940Info.Fill940Employees(new GSSqlDataReader(table.CreateDataReader())).Single();

			Assert.Equal(new[] { 0m, 240m, 0m, 0m }, new[] { e.Qtr1FICA, e.Qtr2FICA, e.Qtr3FICA, e.Qtr4FICA });
		}

		[Fact]
		public void AnUnreadableRowFailsInsteadOfReturningAShortList()
		{
			DataTable table = QuarterRows();
			table.Rows.Add("A", "2030-01-01", 2025, 1, 100m, 500m);
			table.Rows.Add("B", "2030-01-01", 2025, 1, "n/a", 500m);

			Assert.ThrowsAny<Exception>(() => Employee940Info.Fill940Employees(new GSSqlDataReader(table.CreateDataReader())));
		}
	}
}
