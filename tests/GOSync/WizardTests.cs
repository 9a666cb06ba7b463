using System;
using System.Linq;
using System.Windows.Forms;
using GOSync;
using GOSync.WizardPages;
using Syvetix.WizardControl;
using Xunit;

namespace Syvetix.Tests.GOSync
{
	public class WizardTests
	{
		// the program's own page (in GOSync.exe, the entry assembly when it runs) must be loaded here
		public WizardTests()
		{
			typeof(global::GOSync.MainForm).Assembly.GetTypes();
		}

		static GOWizState Route(string page, Action<GOWizState> setup, out string next)
		{
			var state = new GOWizState { selectedDataSourceSettings = new FakeSettings() };
			setup(state);
			var factory = new GOSyncWizFactory();
			factory.SetState(state);
			next = factory.GetNext(page)?.GetType().Name;
			return state;
		}

		[Theory]
		[InlineData("WelcomePage", "", "EULA")]
		[InlineData("WelcomePage", "eula", "VerifyRegKey")]
		[InlineData("EULA", "", "VerifyRegKey")]
		[InlineData("VerifyContacts", "", "SelectDataSource")]
		[InlineData("SelectDataSource", "", "SetupDataSource")]
		[InlineData("SelectDataSource", "manyToOne", "SetupMultiCompanyConfiguration")]
		[InlineData("SelectDataSource", "complex", "ComplexSync")]
		[InlineData("SelectDataSource", "complex errors", "EINConflict")]
		[InlineData("SetupMultiCompanyConfiguration", "oneToMany", "SetupMultiCompanyConfiguration2")]
		[InlineData("SetupMultiCompanyConfiguration", "special", "SetupSpecialTax")]
		[InlineData("SetupMultiCompanyConfiguration", "gp", "YEFSync")]
		[InlineData("SetupMultiCompanyConfiguration2", "errors", "EINConflict")]
		[InlineData("SetupDataSource", "errors", "EINConflict")]
		[InlineData("SetupSpecialTax", "", "ActivateAutoSync")]
		[InlineData("YEFSync", "", "ActivateAutoSync")]
		[InlineData("ActivateAutoSync", "", "SyncResult")]
		[InlineData("ActivateAutoSync", "manualSync", "Sync")]
		[InlineData("ReportValidation", "", "Sync")]
		[InlineData("Sync", "chose downsyncErrors", "DownsyncError")]
		[InlineData("Sync", "chose", "SyncResult")]
		[InlineData("Sync", "", null)]
		[InlineData("EINConflict", "", null)]
		public void GetNextRoutesToTheRealPages(string page, string flags, string expected)
		{
			string next;
			Route(page, s =>
			{
				s.AlreadyAcceptedEULA = flags.Contains("eula");
				s.IsManyToOne = flags.Contains("manyToOne");
				s.IsOneToMany = flags.Contains("oneToMany");
				s.IsComplexSync = flags.Contains("complex");
				s.hasErrors = flags.Contains("errors");
				((FakeSettings)s.selectedDataSourceSettings).SpecialMapping = flags.Contains("special");
				s.accountingPackage = flags.Contains("gp") ? "DynamicsGP" : "Generic";
				s.IsManualSync = flags.Contains("manualSync");
				s.UserChooseToSyncSomethingOnScreen = flags.Contains("chose");
				s.hasDownsyncErrors = flags.Contains("downsyncErrors");
				if (s.hasDownsyncErrors)
					s.DownSyncErrors.Add(new QuaraNo.GOSyncWebSecureService.DownsyncErrorResult());
			}, out next);
			Assert.Equal(expected, next);
		}

		static WizardPage Current(Control c)
		{
			return c as WizardPage ?? c.Controls.Cast<Control>().Select(Current).FirstOrDefault(p => p != null);
		}

		// The WizardControl framework driven through the program's own first pages: Next asks the
		// page, the EULA holds it until accepted, Back returns.
		[Fact]
		public void WizardControlWalksWelcomeEulaAndRegistrationPages()
		{
			var state = new GOWizState();
			var factory = new GOSyncWizFactory();
			factory.SetState(state);
			var wizard = new WizardControl.WizardControl();
			wizard.Init(factory);
			Assert.IsType<WelcomePage>(Current(wizard));
			Assert.True(state.AbleToDoSilentSyncBasedOnWizardPage);

			wizard.ClickNextButton();
			var eula = Assert.IsType<EULA>(Current(wizard));
			Assert.False(state.AbleToDoSilentSyncBasedOnWizardPage);
			wizard.ClickNextButton();
			Assert.Same(eula, Current(wizard));

			eula.Controls.OfType<CheckBox>().Single().Checked = true;
			wizard.ClickNextButton();
			Assert.IsType<VerifyRegKey>(Current(wizard));
			Assert.True(state.AlreadyAcceptedEULA);
		}

		[Fact]
		public void SetupDataSource2RefusesNextButAllowsBackAfterFailedSetup()
		{
			var page = new SetupDataSource2();
			typeof(WizardPage).GetProperty("State").SetValue(page, new GOWizState());
			page.WizSetupPage(NavigationDirection.Next);

			Assert.False(page.WizLeavingPage(NavigationDirection.Next));
			Assert.True(page.WizLeavingPage(NavigationDirection.Back));
		}

		[Fact]
		public void DownsyncErrorShowsOneConflictRowOnRepeatedVisits()
		{
			var state = new GOWizState { CurrentlySyncingTheirCompanyID = "TWO" };
			state.DownSyncErrors.Add(new QuaraNo.GOSyncWebSecureService.DownsyncErrorResult { Module = "Employee Onboarding" });
			var page = new DownsyncError();
			typeof(WizardPage).GetProperty("State").SetValue(page, state);
			page.WizSetupPage(NavigationDirection.Next);
			page.WizSetupPage(NavigationDirection.Next);

			var grid = (DataGridView)page.Controls.Find("dgvConflicts", true).Single();
			Assert.Equal("TWO", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[0].Value);
		}
	}
}
