using Syvetix.GSUtils;

namespace Syvetix.DalvoBex
{
	public interface ISupportedProductInfo
	{
		UpdateCollection GetNeededUpdates(string dbname);

		string ID { get; }
		string ProductName{ get; }
		string StartOnFinish { get; }
		string[] GetAppsToClose();
		string[] GetUpdateDirs();

		SupportedProductType ProductType { get; }

		/// <summary>
		/// Returns the prefered time that this product will wait before checking for updates
		/// </summary>
		Syvetix.GSUtils.Transmit.UpdateHistoryCollection.TimeInterval TimeIntervalForSilentUpdateChecks { get; }


		/// <summary>
		/// Number of hours for GU to wait between update checks
		/// </summary>
		int IntervalToWaitBetweenSilentUpdateChecks { get; }

		/// <summary>
		/// Any aurguements that you need to start your program.
		/// </summary>
		string StartUpArgs { get; }


	}

	public enum SupportedProductType
	{
		Application,
		Service
	}
}
