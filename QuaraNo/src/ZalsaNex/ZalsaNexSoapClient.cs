#pragma warning disable 1591

namespace QuaraNo.ZalsaNex {
    using System.Configuration;
    using System.ServiceModel;
    
    public interface ZalsaNexSoapChannel : QuaraNo.ZalsaNex.ZalsaNexSoap, System.ServiceModel.IClientChannel {
    }
    
    public partial class ZalsaNexSoapClient : System.ServiceModel.ClientBase<QuaraNo.ZalsaNex.ZalsaNexSoap> {
        
        public ZalsaNexSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public QuaraNo.ZalsaNex.GSAPIParentCompanyAuth GetGSAPIAuthSession(string webKey, int parentComp) {
            return base.Channel.GetGSAPIAuthSession(webKey, parentComp);
        }
        
        public byte[] GetBinaryStreamMergeFileIfNeeded(string webKey, int major, int minor) {
            return base.Channel.GetBinaryStreamMergeFileIfNeeded(new QuaraNo.ZalsaNex.GetBinaryStreamMergeFileIfNeededRequest(webKey, major, minor)).GetBinaryStreamMergeFileIfNeededResult;
        }
        
        public void LogCustomizationUsage(string webKey, int ap, int parentCompID, string theirID, System.Guid buildGuid, System.Guid appInstanceGuid, string custID, int custRunOrder, bool custWasExecuted) {
            base.Channel.LogCustomizationUsage(webKey, ap, parentCompID, theirID, buildGuid, appInstanceGuid, custID, custRunOrder, custWasExecuted);
        }
        
        public QuaraNo.ZalsaNex.AtlasFormBoxRow[] GetAtlasFormBoxes(string webkey) {
            return base.Channel.GetAtlasFormBoxes(webkey);
        }
    }
    
    /// <summary>The ZalsaNex client at a URL; an empty one means the appSettings value "ZalsaNexUrl".</summary>
    public class GSService : ZalsaNexSoapClient {
        
        public GSService(string url) : 
                base(QuaraNo.ServiceBinding.For(Address(url)), new EndpointAddress(Address(url))) {
        }
        
        private static string Address(string url) {
            return string.IsNullOrEmpty(url) ? ConfigurationManager.AppSettings["ZalsaNexUrl"] : url;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBinaryStreamMergeFileIfNeeded", WrapperNamespace="ZalsaNexSpace", IsWrapped=true)]
    public partial class GetBinaryStreamMergeFileIfNeededRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ZalsaNexSpace", Order=0)]
        public string webKey;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ZalsaNexSpace", Order=1)]
        public int major;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ZalsaNexSpace", Order=2)]
        public int minor;
        
        public GetBinaryStreamMergeFileIfNeededRequest() {
        }
        
        public GetBinaryStreamMergeFileIfNeededRequest(string webKey, int major, int minor) {
            this.webKey = webKey;
            this.major = major;
            this.minor = minor;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBinaryStreamMergeFileIfNeededResponse", WrapperNamespace="ZalsaNexSpace", IsWrapped=true)]
    public partial class GetBinaryStreamMergeFileIfNeededResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="ZalsaNexSpace", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBinaryStreamMergeFileIfNeededResult;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ZalsaNexSpace")]
    public partial class AtlasFormBoxRow {
        public int Year { get; set; }
        public string DataType { get; set; }
        public bool Summable { get; set; }
        public string TFCBoxCode { get; set; }
        public string Type { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ZalsaNexSpace")]
    public partial class GSLocalTaxCodeMappingForReporting {
        public string State { get; set; }
        public string ReportingJurisdiction { get; set; }
        public string TaxType { get; set; }
        public string LocalTaxType { get; set; }
        public string GSLocalTaxCode { get; set; }
        public string LocalCode { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ZalsaNexSpace")]
    public partial class GSAPIParentCompanyAuth {
        public string Access_Token { get; set; }
    }
    
    // Types the contract names that no caller reads or fills.
    public partial class AdInfo { }
    public partial class AgencyInfo { }
    public partial class AutoSubURL { }
    public partial class Bank401kInfo { }
    public partial class BriefLocalCode { }
    public partial class BriefLocalCode2 { }
    public partial class BriefLocalCode3 { }
    public partial class BriefLocalCode4 { }
    public partial class CanadaAuthorization { }
    public partial class CanadaForm { }
    public partial class CollectionAgencyInfo { }
    public partial class DMF_TableMappingsForTORVORIO { }
    public partial class EFileInfo { }
    public partial class EFileNameValue { }
    public partial class EFileOptionWS { }
    public partial class EmailEEOFileRequest { }
    public partial class EmailEEOFileResponse { }
    public partial class FICAInfo { }
    public partial class FieldMap401kInfo { }
    public partial class FilingPaymentCollection { }
    public partial class GOUpdaterCompanyApplicationInfo { }
    public partial class GOUpdaterCompanyArgumentsInfos { }
    public partial class GSLocalTaxCodeMapping { }
    public partial class GarTableDesc { }
    public partial class GarnishmentFeeRules { }
    public partial class GarnishmentFeeRules2 { }
    public partial class GarnishmentRules { }
    public partial class GenericUsageInfo { }
    public partial class Get1099TemplateFileRequest { }
    public partial class Get1099TemplateFileResponse { }
    public partial class GetCanadaEFilerRequest { }
    public partial class GetCanadaEFilerResponse { }
    public partial class GetCanadaFormSpecRequest { }
    public partial class GetCanadaFormSpecResponse { }
    public partial class GetCanadaMetaFileRequest { }
    public partial class GetCanadaMetaFileResponse { }
    public partial class GetCorrectPAEITFromPSDsResult { }
    public partial class GetFormSpecFromInfoRequest { }
    public partial class GetFormSpecFromInfoResponse { }
    public partial class GetFormSpecRequest { }
    public partial class GetFormSpecResponse { }
    public partial class GetSecureSpecRequest { }
    public partial class GetSecureSpecResponse { }
    public partial class GetSpecRequest { }
    public partial class GetSpecResponse { }
    public partial class GetSutaAutoSpecRequest { }
    public partial class GetSutaAutoSpecResponse { }
    public partial class GetUpdatedFile2Request { }
    public partial class GetUpdatedFile2Response { }
    public partial class GetUpdatedFileRequest { }
    public partial class GetUpdatedFileResponse { }
    public partial class IntelligentCalendarAction { }
    public partial class IssueType { }
    public partial class LocalCode { }
    public partial class MegaVoyeurInformation { }
    public partial class MinGPVersionInfo { }
    public partial class MunicipalityCode { }
    public partial class NHInstructions { }
    public partial class NewHireAtlasEParameters { }
    public partial class NewSSNVCheckBatchDTO { }
    public partial class NewSSNVSubmitDTO { }
    public partial class PSDJurisdiction { }
    public partial class RecentChange { }
    public partial class ReportLTInfoRequest { }
    public partial class ReportLTInfoResponse { }
    public partial class SDUInfo { }
    public partial class SSNRecordDto { }
    public partial class SerFileInfo { }
    public partial class ServiceFormRegistrationInfo { }
    public partial class ServiceFormRegistrationInfo2 { }
    public partial class ServiceFormSpecInfo { }
    public partial class ServiceFormSpecInfo2 { }
    public partial class ServiceProRegistrationInfo { }
    public partial class ServiceRegistrationInfo { }
    public partial class SpecField { }
    public partial class SpecGroupWS { }
    public partial class SpecInfoWS { }
    public partial class SpecInfoWS2 { }
    public partial class SqlUpdate { }
    public partial class StateJurisdictionInfo { }
    public partial class SubmitterInfoWS { }
    public partial class Ten99Box { }
    public partial class Ten99NonSumableBox { }
    public partial class TrackerCollection { }
    public partial class TransFormInfo { }
    public partial class TypicaRegistration { }
    public partial class UnemploymentWageBase { }
    public partial class UploadOneFileForBatch2Request { }
    public partial class UploadOneFileForBatch2Response { }
    public partial class UploadOneFileForBatchRequest { }
    public partial class UploadOneFileForBatchResponse { }
    public partial class UploadOneFileRequest { }
    public partial class UploadOneFileResponse { }
    public partial class UploadOneFileWithPost2Request { }
    public partial class UploadOneFileWithPost2Response { }
    public partial class UploadOneFileWithPostRequest { }
    public partial class UploadOneFileWithPostResponse { }
    public partial class UploadPartialFile2Request { }
    public partial class UploadPartialFile2Response { }
    public partial class UploadPartialFileRequest { }
    public partial class UploadPartialFileResponse { }
    public partial class UploadPartialFileWithPost2Request { }
    public partial class UploadPartialFileWithPost2Response { }
    public partial class UploadPartialFileWithPostRequest { }
    public partial class UploadPartialFileWithPostResponse { }
    public partial class UploadSubmissionRequest { }
    public partial class UploadSubmissionResponse { }
    public partial class UploadSubmissionWithOrigSubIDRequest { }
    public partial class UploadSubmissionWithOrigSubIDResponse { }
    public partial class VendorBox { }
    public partial class VendorBoxMin { }
    public partial class VoyeurInformation { }
    public partial class WSBriefTypicaEmployee { }
    public partial class WSDPIRegistrationInfo { }
    public partial class WSDataRow { }
    public partial class WSFileInfoRequest { }
    public partial class WSGarnishmentRegistrationInfo { }
    public partial class WSGarnishmentRegistrationInfo2 { }
    public partial class WSGltRegistrationInfo { }
    public partial class WSGltRegistrationInfo2 { }
    public partial class WSGltRegistrationInfo3 { }
    public partial class WSGltRegistrationInfo4 { }
    public partial class WSSolHistRegistrationInfo { }
    public partial class WageBase { }
    public partial class WeatherStruct { }
}

#pragma warning restore 1591
