/*
 * Contract each payroll data source meets, so the host can drive it without knowing its database.
 * The host restores saved state through InitializeFromSettings and shows the setup screens the
 * source exposes as UserControls, with the Needs flags deciding which ones appear. It then reads
 * the company lists and calls the sync methods with a parent company ID, a sync ID and a
 * TheirCompany. It also passes WinForms progress bars, labels and cancel buttons for the source to
 * update. CancelSync is shared state that the host can set while a sync runs.
 */
using QuaraNo.GOSyncWebSecureService;
using Syvetix;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace IGOConnector
{
    public interface IGOConnectorDataSource
    {
        /// <summary>
        /// Settable through the interface, so code holding only this contract can tell a running
        /// sync to stop.
        /// </summary>
        bool CancelSync { get; set; }

        string DataSourceID { get; }
        string DataSourceName { get; }
        int ParentCompanyID { get; set; }

        void InitializeFromSettings(IGOConnectorDataSourceSettings previouslySavedSettings);
        /// <summary>
        /// Receives the errors together with arrays of picture boxes, link labels, labels and
        /// progress bars used to show them.
        /// </summary>
        void HandleValidationErrors(SyncValidationError[] errors, PictureBox[] pics, LinkLabel[] links, Label[] labels, ProgressBar[] progs);
        void ClearPasswordFromSettings();

        //Returns a User Control that is used to Configure the IGOConnectorDataSource and returns it
        System.Windows.Forms.UserControl ConnectionControl { get; }

        DateTime GetLatestCheckDate(TheirCompany theirCompany);
        void RefreshChecksums(TheirCompany theirCompany);
        /// <summary>
        /// Reports whether errors occurred (the host then reads them with GetDownsyncErrors) and takes the cancel button alongside the progress controls.
        /// </summary>
        bool DoDownSync(int parentCompanyID, int syncID, TheirCompany companyToSync, System.Windows.Forms.ProgressBar pb, System.Windows.Forms.Label individualProgress, System.Windows.Forms.Button cancelSyncButton);
        string ValidateConnection();
        bool NeedsConfigurationScreen { get; }
        UserControl ConfigurationControl { get; }
        UserControl ConfigurationControl2 { get; }

        //Special Taxes Screen
        UserControl SpecialTaxMapping {get;}

        UserControl ReportValidation { get; }
        UserControl ComplexSync { get; }
        //used to determine wether or not to show the screen
        bool NeedsSyncSelectorScreen { get; }

        UserControl ErrorScreen { get; }
        bool NeedsConfigurationControl2 { get; }
        string ValidateConfigurationControl2();
        /// <summary>
        /// Whether or not we should merge
        /// companies
        /// </summary>
        bool IsMultiCompanyOneToMany { get; set; }
        bool IsBinaryStream { get; set;  }

        /// <summary>
        /// Whether or not we should merge
        /// companies
        /// </summary>
        bool IsMultiCompanyManyToOne { get; set;  }


        /// <summary>
        /// To return the UserControl for the
        /// MultiCompany configuration for 1-to-many
        /// multicompanies
        /// </summary>
        UserControl MultiCompanyConfigurationControl { get; }

        /// <summary>
        /// To return the UserControl for the
        /// MultiCompany configuration for many-to-one
        /// multicompanies
        /// </summary>
        UserControl MultiCompanyConfigurationControl2 { get; }

        IGOConnectorDataSourceSettings DataSourceSettings { get; }
        /// <summary>
        /// Only the plain sync list is read-only here; the caller can replace the auto and silent
        /// sync lists.
        /// </summary>
        List<TheirCompany> TheirCompaniesToSync { get; }
        List<TheirCompany> TheirCompaniesToAutoSync { get; set; }
        List<TheirCompany> TheirCompaniesToSilentSync { get; set; }

        void SetupSpecialTaxControl();
        void SetupConfigControl2();

        string[] GetTablesToUpload();
        SqlConnection GetSystemSqlConnection();
        SqlConnection GetCompanySqlConnection(string database);
        List<string> GetCurrentlySyncingDatabaseNames();
        string GetCurrentlySyncingDatabaseName(TheirCompany company);
        string[] GetCompanyInfo(TheirCompany company);

        /// <summary>
        /// A check and an update on the same company: the first returns whether there are obvious
        /// paycheck changes, and the second updates them and also returns a bool.
        /// </summary>
        bool AreThereAnyObviousChangesOfPaycheckDataChanges(TheirCompany companyToCheckForChanges);
        bool UpdateObviousChangesOfPaycheckData(TheirCompany companyToCheckForChanges);

        List<int> GetValidYearsForW2Data(List<TheirCompany> theirCompanies);

        void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton);
		/// <summary>
		/// Same as the previous overload, with an added isBulkToSync flag.
		/// </summary>
		void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton, bool isBulkToSync);
        /// <summary>
        /// Spelled with a capital C, so this is a separate method rather than an overload. It takes
        /// arrays of progress controls and hands back errors through the out list.
        /// </summary>
        void GetNewPayCheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, ProgressBar[] progressBars, Label[] statusLabels, LinkLabel[] errorLinkLabels, PictureBox[] pictureBoxes, out List<SyncError> errorList);

        MagDataSet GetFullYEFData(TheirCompany companyToSync, int year, ProgressBar pb, string FormType);
        string ToString();
        /// <summary>
        /// The combined form takes several companies where GetFullYEFData takes one; both take the
        /// year and a FormType string.
        /// </summary>
        MagDataSet GetCombinedYEFData(TheirCompany[] companiesToSync, int year, ProgressBar pb, string FormType);

        /// <summary>
        /// failedTables comes back through out; pcid, tcid and syncid default to 0, null and 0 when
        /// left off.
        /// </summary>
        List<DownsyncErrorResult> GetDownsyncErrors(out string[] failedTables, Guid SyncSecretKey, int pcid = 0, string tcid = null, int syncid = 0);
    }
}
