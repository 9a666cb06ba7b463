// Rebuilt settings class of the web reference (missing from this source). The default points at
// this machine; the host's .config (applicationSettings/XLS_GOConnector.Properties.Settings) overrides it.
namespace XLS_GOConnector.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/webservices/gsservice/gsservice.asmx")]
        public string XLS_GOConnector_GSServiceSpace_GSService {
            get {
                return ((string)(this["XLS_GOConnector_GSServiceSpace_GSService"]));
            }
        }
    }
}
