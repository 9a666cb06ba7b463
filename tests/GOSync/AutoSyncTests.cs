using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GOSync;
using IGOConnector;
using Xunit;

namespace Syvetix.Tests.GOSync
{
	// The autosync check against the service stand-in, with a connector that reports whether its
	// tables changed. A sync it decides on stops at the licence (no certificate), which it records
	// as the silent sync error.
	[Collection("StandIn")]
	public class AutoSyncTests
	{
		class Source : RealProxy
		{
			readonly bool changed;
			readonly List<TheirCompany> companies = new List<TheirCompany> { new TheirCompany("TWO", "Fabrikam", "") };
			public Source(bool changed) : base(typeof(IGOConnectorDataSource)) { this.changed = changed; }
			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				object result = call.MethodName == "AreThereAnyObviousChangesOfPaycheckDataChanges" ? changed
					: call.MethodName.Contains("TheirCompanies") ? companies : (object)null;
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}

		public AutoSyncTests(Syvetix.Tests.Stubs.StandInFixture fx) { }

		[Theory]
		[InlineData(true, true, null, true)]
		[InlineData(false, true, null, false)]
		[InlineData(true, false, null, false)]
		[InlineData(false, true, "Unexpected error while attempting to sync", true)]
		public void SyncsOnlyOnChangesOrAnEarlierErrorAndOffTheWizard(bool tablesChanged, bool ableOnPage, string earlierError, bool syncs)
		{
			var state = new GOWizState
			{
				selectedDataSource = (IGOConnectorDataSource)new Source(tablesChanged).GetTransparentProxy(),
				selectedDataSourceSettings = new FakeSettings(),
				SelectedDataSourceName = "Fake",
				AbleToDoSilentSyncBasedOnWizardPage = ableOnPage,
				CompanyLastLongLookAtData = new Dictionary<string, DateTime> { { "TWO", DateTime.Now } },
			};
			InvisibleFunctions.SilentSyncError = earlierError;
			try
			{
				InvisibleFunctions.TurnOnSilentSyncing(state);
				string attempted = "The GO Connector could not sync any new paystubs because your registration with Syvetix has expired.  Please contact support@vendor.example.";
				Assert.Equal(syncs ? attempted : earlierError, InvisibleFunctions.SilentSyncError);
			}
			finally
			{
				InvisibleFunctions.SilentSyncError = null;
				InvisibleFunctions.IsSilentSync = false;
			}
		}
	}
}
