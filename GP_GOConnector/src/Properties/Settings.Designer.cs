namespace GP_GOConnector.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost.example\\GODB;Initial Catalog=WS_3000010_TheWorl~ine,Inc._Fabrikam,Inc.;" +
            "Integrated Security=True")]
        public string WS_3000010_TheWorl_ine_Inc__Fabrikam_Inc_ConnectionString {
            get {
                return ((string)(this["WS_3000010_TheWorl_ine_Inc__Fabrikam_Inc_ConnectionString"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PaystubsInstall,PaystubsFix1,PaystubsFix2,PaystubsFix3,PaystubsFix4,PaystubsFedEx" +
            "emptions,PaystubsStateExemptions,PaystubsFix5,PaystubsDDTracker,TruncateEmployee" +
            "s,ResetDirectDeposits,AlwaysRun")]
        public string StubSqlFiles {
            get {
                return ((string)(this["StubSqlFiles"]));
            }
            set {
                this["StubSqlFiles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("W2Install")]
        public string W2SqlFiles {
            get {
                return ((string)(this["W2SqlFiles"]));
            }
            set {
                this["W2SqlFiles"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://sync.example/webservices/SyncService/GOWebService.asmx")]
        public string GP_GOConnector_GOServiceSpace_GOWebService {
            get {
                return ((string)(this["GP_GOConnector_GOServiceSpace_GOWebService"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [dbo].[GO_InnerCompanies](\n\t[Id] [int] IDENTITY(1,1) NOT FOR " +
            "REPLICATION NOT NULL,\n\t[InnerCompanyID] [varchar](100) NULL,\n\t[Active] [bi" +
            "t] NULL,\n\t[CompanyName] [varchar](150) NULL,\n\t[Catalog] [varchar] (100) NULL" +
            ",\n\t[Seperator] [varchar](50) NULL,\n\t[PhoneNumber] [varchar](100) NOT NULL," +
            "\n\t[EIN] [varchar](20) NOT NULL,\n\t[Address] [varchar](150) NOT NULL,\n\t[Emai" +
            "l] [varchar](150) NOT NULL,\n\t[City] [varchar](50) NOT NULL,\n\t[State] [varchar" +
            "](10) NOT NULL,\n\t[Zip] [varchar](25) NOT NULL,\n CONSTRAINT [PK_GO_InnerCompan" +
            "ies] PRIMARY KEY CLUSTERED \n(\n\t[Id] ASC\n)\n) ON [PRIMARY]")]
        public string InnerCompaniesSQL {
            get {
                return ((string)(this["InnerCompaniesSQL"]));
            }
            set {
                this["InnerCompaniesSQL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CREATE TABLE [dbo].[GO_InnerCompanyValues](\n\t[InnerCompanyID] [varchar](100) " +
            "NULL,\n\t[InnerCompanyValue] [varchar](50) NULL\n) ON [PRIMARY]")]
        public string InnerCompanyValues {
            get {
                return ((string)(this["InnerCompanyValues"]));
            }
            set {
                this["InnerCompanyValues"] = value;
            }
        }
    }
}
