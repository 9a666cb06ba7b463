#pragma warning disable 1591

namespace QuaraNo.GSSSOSecureService {
    using System.Configuration;
    using System.ServiceModel;
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.syvetix.com/webservices/sso/", ConfigurationName="GSSSOSecureService.SignOnServiceSoap")]
    public interface SignOnServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.syvetix.com/webservices/sso/GetAllContacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QuaraNo.GSSSOSecureService.WSSSOContact[] GetAllContacts(string webKey, int parentCompanyID, bool includeResellers, bool includeDeleted);
    }
    
    /// <summary>The sign-on service client at the appSettings value "SignOnServiceUrl".</summary>
    public partial class SignOnService : System.ServiceModel.ClientBase<QuaraNo.GSSSOSecureService.SignOnServiceSoap>, QuaraNo.GSSSOSecureService.SignOnServiceSoap {
        
        public SignOnService() : 
                base(QuaraNo.ServiceBinding.For(ConfigurationManager.AppSettings["SignOnServiceUrl"]), new EndpointAddress(ConfigurationManager.AppSettings["SignOnServiceUrl"])) {
        }
        
        public QuaraNo.GSSSOSecureService.WSSSOContact[] GetAllContacts(string webKey, int parentCompanyID, bool includeResellers, bool includeDeleted) {
            return base.Channel.GetAllContacts(webKey, parentCompanyID, includeResellers, includeDeleted);
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/sso/")]
    public partial class WSSSOContact {
        public int ContactID { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        public string Phone { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsDealer { get; set; }
        public int CompanyID { get; set; }
    }
}

#pragma warning restore 1591
