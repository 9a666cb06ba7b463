/*
 * The Dynamics SL (Solomon) GO Connector: the data source the host lists and drives, with the SL
 * connection and configuration screens. This source holds no Solomon sync (no extraction or
 * upload of SL payroll data), so every sync member reports that through a PPSyncException, which
 * the host's sync paths catch, log and show.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using IGOConnector;
using QuaraNo.GOSyncWebSecureService;
using Syvetix;
using Syvetix.GSUtils;

namespace SL_GOConnector
{
    [Serializable]
    public class SL_Connector : IGOConnectorDataSource
    {
        [NonSerialized] SLConnectionControl connectionControl;
        [NonSerialized] SLConfigurationControl2 configControl2;

        SLConnectorSettings settings = new SLConnectorSettings();
        List<TheirCompany> autosyncCompanies;
        List<TheirCompany> silentSyncCompanies;

        static PPSyncException NoSolomonSync()
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Dynamics SL: this GO Connector holds no Solomon sync.");
            return new PPSyncException("The GO Connector cannot sync Dynamics SL data: this version holds no Dynamics SL sync.", null, "High");
        }

        public bool CancelSync { get; set; }
        public int ParentCompanyID { get; set; }
        public bool IsMultiCompanyOneToMany { get; set; }
        public bool IsMultiCompanyManyToOne { get; set; }
        public bool IsBinaryStream { get; set; }

        public string DataSourceID
        {
            get { return "DynamicsSL"; }
        }

        public string DataSourceName
        {
            get { return "Dynamics SL"; }
        }

        public override string ToString()
        {
            return DataSourceName;
        }

        public IGOConnectorDataSourceSettings DataSourceSettings
        {
            get { return settings; }
        }

        public void InitializeFromSettings(IGOConnectorDataSourceSettings previouslySavedSettings)
        {
            settings = (SLConnectorSettings)previouslySavedSettings ?? new SLConnectorSettings();
        }

        public void ClearPasswordFromSettings()
        {
            if (settings != null)
            {
                settings.Password = "";
            }
        }

        public void HandleValidationErrors(SyncValidationError[] errors, PictureBox[] pics, LinkLabel[] links, Label[] labels, ProgressBar[] progs)
        {
        }

        public UserControl ConnectionControl
        {
            get
            {
                if (connectionControl == null)
                {
                    connectionControl = new SLConnectionControl(settings);
                }
                return connectionControl;
            }
        }

        public string ValidateConnection()
        {
            return ((SLConnectionControl)ConnectionControl).AttemptConnection();
        }

        public bool NeedsConfigurationScreen
        {
            get { return false; }
        }

        public UserControl ConfigurationControl
        {
            get { return null; }
        }

        public bool NeedsConfigurationControl2
        {
            get { return true; }
        }

        public UserControl ConfigurationControl2
        {
            get
            {
                if (configControl2 == null)
                {
                    configControl2 = new SLConfigurationControl2(settings);
                }
                return configControl2;
            }
        }

        public void SetupConfigControl2()
        {
            ((SLConfigurationControl2)ConfigurationControl2).SetupConfigControl2();
        }

        public string ValidateConfigurationControl2()
        {
            return null;
        }

        public UserControl SpecialTaxMapping
        {
            get { return null; }
        }

        public void SetupSpecialTaxControl()
        {
        }

        public UserControl ReportValidation
        {
            get { return null; }
        }

        public UserControl ComplexSync
        {
            get { return null; }
        }

        public UserControl ErrorScreen
        {
            get { return null; }
        }

        public bool NeedsSyncSelectorScreen
        {
            get { return true; }
        }

        public UserControl MultiCompanyConfigurationControl
        {
            get { return null; }
        }

        public UserControl MultiCompanyConfigurationControl2
        {
            get { return null; }
        }

        // No SL company is ever chosen (this source has no SL company picker), and a sync over
        // an empty list would claim success, so the host's sync paths get the report here.
        public List<TheirCompany> TheirCompaniesToSync
        {
            get { throw NoSolomonSync(); }
        }

        public List<TheirCompany> TheirCompaniesToAutoSync
        {
            get { return autosyncCompanies; }
            set { autosyncCompanies = value; }
        }

        public List<TheirCompany> TheirCompaniesToSilentSync
        {
            get { return silentSyncCompanies; }
            set { silentSyncCompanies = value; }
        }

        public SqlConnection GetSystemSqlConnection()
        {
            return new SqlConnection(settings.DynamicsConnectionString);
        }

        public SqlConnection GetCompanySqlConnection(string database)
        {
            return new SqlConnection(settings.CompanyConnectionString(database));
        }

        public List<string> GetCurrentlySyncingDatabaseNames()
        {
            return settings.CurrentlySyncingSLIDs.Select(c => c.Database).Distinct().ToList();
        }

        public string GetCurrentlySyncingDatabaseName(TheirCompany company)
        {
            return company.GetDatabaseName();
        }

        public void RefreshChecksums(TheirCompany theirCompany)
        {
            throw NoSolomonSync();
        }

        public string[] GetTablesToUpload()
        {
            throw NoSolomonSync();
        }

        public string[] GetCompanyInfo(TheirCompany company)
        {
            throw NoSolomonSync();
        }

        public DateTime GetLatestCheckDate(TheirCompany theirCompany)
        {
            throw NoSolomonSync();
        }

        public bool DoDownSync(int parentCompanyID, int syncID, TheirCompany companyToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton)
        {
            throw NoSolomonSync();
        }

        public bool AreThereAnyObviousChangesOfPaycheckDataChanges(TheirCompany companyToCheckForChanges)
        {
            throw NoSolomonSync();
        }

        public bool UpdateObviousChangesOfPaycheckData(TheirCompany companyToCheckForChanges)
        {
            throw NoSolomonSync();
        }

        public List<int> GetValidYearsForW2Data(List<TheirCompany> theirCompanies)
        {
            throw NoSolomonSync();
        }

        public void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton)
        {
            throw NoSolomonSync();
        }

        public void GetNewPaycheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, int OnlySyncPaychecksThatWerePostedMoreThanXMinutesAgo, int yearIfW2Selected, string[] modsToSync, ProgressBar pb, Label individualProgress, Button cancelSyncButton, bool isBulkToSync)
        {
            throw NoSolomonSync();
        }

        public void GetNewPayCheckData(int parentCompanyID, int syncID, TheirCompany companyToSync, ProgressBar[] progressBars, Label[] statusLabels, LinkLabel[] errorLinkLabels, PictureBox[] pictureBoxes, out List<SyncError> errorList)
        {
            throw NoSolomonSync();
        }

        public MagDataSet GetFullYEFData(TheirCompany companyToSync, int year, ProgressBar pb, string FormType)
        {
            throw NoSolomonSync();
        }

        public MagDataSet GetCombinedYEFData(TheirCompany[] companiesToSync, int year, ProgressBar pb, string FormType)
        {
            throw NoSolomonSync();
        }

        public List<DownsyncErrorResult> GetDownsyncErrors(out string[] failedTables, Guid SyncSecretKey, int pcid = 0, string tcid = null, int syncid = 0)
        {
            throw NoSolomonSync();
        }
    }
}
