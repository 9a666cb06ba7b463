#pragma warning disable 1591

namespace QuaraNo.ZalsaNex {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="ZalsaNexSpace", ConfigurationName="ZalsaNex.ZalsaNexSoap")]
    public interface ZalsaNexSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/ReportLTInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ReportLTInfoResponse ReportLTInfo(QuaraNo.ZalsaNex.ReportLTInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get1099TemplateFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.Get1099TemplateFileResponse Get1099TemplateFile(QuaraNo.ZalsaNex.Get1099TemplateFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get1099DMFToMDSColumnMap", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.DMF_TableMappingsForTORVORIO[] Get1099DMFToMDSColumnMap(string webkey, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get1099DMFToMDSColumnMapForAllTypeYears", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.DMF_TableMappingsForTORVORIO[] Get1099DMFToMDSColumnMapForAllTypeYears(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.CollectionAgencyInfo[] GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers2(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GSLocalTaxCodeMapping[] GetPaAct32GSLocalTaxCodeMappingsThatRequireAccountNumbers(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllPaAct32GSLocalTaxCodeMappings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GSLocalTaxCodeMapping[] GetAllPaAct32GSLocalTaxCodeMappings(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSLocalTaxConversionMapping", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GSLocalTaxCodeMappingForReporting[] GetGSLocalTaxConversionMapping(string webkey, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetLocalTaxMappingsForReporting", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GSLocalTaxCodeMappingForReporting[] GetLocalTaxMappingsForReporting(string webkey, string state, string reportingJurisdiction, string localTaxType, string taxType, string parentJurisdiction);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllBriefLocalCodes3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.BriefLocalCode3[] GetAllBriefLocalCodes3(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllBriefLocalCodes5", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.BriefLocalCode4[] GetAllBriefLocalCodes5(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllBriefLocalCodes4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.BriefLocalCode4[] GetAllBriefLocalCodes4(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllBriefLocalCodes2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.BriefLocalCode2[] GetAllBriefLocalCodes2(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCorrectPAEITFromPSDS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetCorrectPAEITFromPSDsResult GetCorrectPAEITFromPSDS(string webKey, string HomeJurisdictionOrPSD, string WorkJurisdictionOrPSD);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllBriefLocalCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.BriefLocalCode[] GetAllBriefLocalCodes(out string error, string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSLocalTaxCodesChangedSince", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetGSLocalTaxCodesChangedSince(string webkey, System.DateTime sinceTimeUTC);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSLocalTaxCodeRow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSDataRow GetGSLocalTaxCodeRow(out string error, string webkey, string gslocaltax);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSLocalTaxCodeRowChangedSince", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSDataRow GetGSLocalTaxCodeRowChangedSince(out string error, string webkey, string gsLocalTaxCode, System.DateTime sinceUTC);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSLocalTaxCodeRowFilteredChangedSince", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSDataRow GetGSLocalTaxCodeRowFilteredChangedSince(out string error, string webkey, string gslocaltax, System.DateTime sinceUTC, bool filterOutCodesNotInGSLocalTaxCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSLocalTaxTableRows", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSDataRow[] GetGSLocalTaxTableRows(out string error, string webkey, string gslocaltax);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/RequestPermissionLocalUpdateCheck", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool RequestPermissionLocalUpdateCheck(out string publicReason, out string privateReason, string webkey, int companyid, string theirid, string[] gscodes, string[] gpcodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGltRegistrationInfo3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGltRegistrationInfo3 GetWSGltRegistrationInfo3(string webkey, string regkey, string theirCompanyID, string EIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSDPIRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSDPIRegistrationInfo GetWSDPIRegistrationInfo(string webkey, string regkey, string theirCompanyID, string EIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGltRegistrationInfo4Stub", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGltRegistrationInfo4 GetWSGltRegistrationInfo4Stub();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGltRegistrationInfo4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGltRegistrationInfo4 GetWSGltRegistrationInfo4(string webkey, string regkey, string theirCompanyID, string EIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGltRegistrationInfo2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGltRegistrationInfo2 GetWSGltRegistrationInfo2(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGltRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGltRegistrationInfo GetWSGltRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/TKOLocalAbbr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string TKOLocalAbbr(out string Municipality, string webkey, int CompanyID, string fullName);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/TestConnection", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool TestConnection();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SubmitMegaVoyeur", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void SubmitMegaVoyeur(QuaraNo.ZalsaNex.MegaVoyeurInformation mvi);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/RetrievePaymentRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        System.Data.DataTable RetrievePaymentRules(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/RetrievePaymentRule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSDataRow RetrievePaymentRule(string key, string jurisdiction, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UpdateApplicationArguments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int UpdateApplicationArguments(string key, string arguments, int ParentCompanyID, string user, string reason);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGSAPIAuthSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GSAPIParentCompanyAuth GetGSAPIAuthSession(string webKey, int parentComp);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/TestSecurity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string TestSecurity(int parentComp, bool requireSecretKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFormSpecFromInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetFormSpecFromInfoResponse GetFormSpecFromInfo(QuaraNo.ZalsaNex.GetFormSpecFromInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFormSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetFormSpecResponse GetFormSpec(QuaraNo.ZalsaNex.GetFormSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetBDSCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetBDSCode(string key, int parentcompanyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetIRSPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetIRSPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFIREContactName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetFIREContactName(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFIREContactEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetFIREContactEmail(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetRecentChanges", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.RecentChange[] GetRecentChanges(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetUnemploymentWageBases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UnemploymentWageBase[] GetUnemploymentWageBases(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWageBases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WageBase[] GetWageBases(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetTransForms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.TransFormInfo[] GetTransForms(int specid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/ReportYE2013PatchProblem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void ReportYE2013PatchProblem(string webkey, int parentCompanyID, string parentCompanyName, string theirCompanyID, string theirCompanyName, string userName, int countOldRows);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/LogClientIssue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void LogClientIssue(string webKey, QuaraNo.ZalsaNex.IssueType issueType, string jur, string subtype, string additionalBody);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string UploadFile(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAtlasFilingOrPaymentInstructions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetAtlasFilingOrPaymentInstructions(string key, string atlasID, string submissionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/StartUploadBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int StartUploadBatch(string key, string companydir, string postdatefolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/StartUploadBatch2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int StartUploadBatch2(string key, string companydir, string postdatefolder, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/MarkUploadAsCompleted", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void MarkUploadAsCompleted(string key, int UploadBatchID, int uploadDurationInSeconds, int numberOfFiles, string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadFileWithPost", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string UploadFileWithPost(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadFileWithPost2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string UploadFileWithPost2(string key, string name, string comp, string companydir, string qtrdir, string comments, object[] fnames, object[] files, bool zipped, string postdatefolder, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/FinalizeUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void FinalizeUpload(int uploadID, int uploadDurationInSeconds, int numberOfFiles, string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadOneFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadOneFileResponse UploadOneFile(QuaraNo.ZalsaNex.UploadOneFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadOneFileWithPost", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadOneFileWithPostResponse UploadOneFileWithPost(QuaraNo.ZalsaNex.UploadOneFileWithPostRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadOneFileWithPost2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadOneFileWithPost2Response UploadOneFileWithPost2(QuaraNo.ZalsaNex.UploadOneFileWithPost2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadOneFileForBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadOneFileForBatchResponse UploadOneFileForBatch(QuaraNo.ZalsaNex.UploadOneFileForBatchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadOneFileForBatch2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadOneFileForBatch2Response UploadOneFileForBatch2(QuaraNo.ZalsaNex.UploadOneFileForBatch2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadPartialFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadPartialFileResponse UploadPartialFile(QuaraNo.ZalsaNex.UploadPartialFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadPartialFile2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadPartialFile2Response UploadPartialFile2(QuaraNo.ZalsaNex.UploadPartialFile2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadPartialFileWithPost", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadPartialFileWithPostResponse UploadPartialFileWithPost(QuaraNo.ZalsaNex.UploadPartialFileWithPostRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadPartialFileWithPost2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadPartialFileWithPost2Response UploadPartialFileWithPost2(QuaraNo.ZalsaNex.UploadPartialFileWithPost2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSqlUpdates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SqlUpdate[] GetSqlUpdates(string webKey, string product, int lastUpdateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSupportedFilingDeadlines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        object[] GetSupportedFilingDeadlines(string key);

        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/MarriedFilings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] MarriedFilings(string key);

        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSupportedFilingDeadlinesNew", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        object[] GetSupportedFilingDeadlinesNew(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetIs1099Basic", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool GetIs1099Basic(string key, int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetTen99Boxes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.Ten99Box[] GetTen99Boxes(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetTen99WithholdingBox", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.Ten99Box GetTen99WithholdingBox(string key, string type, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Include1099", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool Include1099(string key, string type, string box, string val, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get1099BoxMins", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.VendorBoxMin[] Get1099BoxMins(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetVendorBoxes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.VendorBox[] GetVendorBoxes(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get1099NonSummableBoxes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.Ten99NonSumableBox[] Get1099NonSummableBoxes(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCompanyAdvancedPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetCompanyAdvancedPassword(string webkey, int parentcompanyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetDPIRegistrationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.TypicaRegistration GetDPIRegistrationStatus(out string error, string key, string regKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceRegistrationInfo GetRegistrationInfo(out string error, string key, string companyname, string regkey, string theirID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/ShowTORVORIOExpiration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool ShowTORVORIOExpiration(string key, int parentCompanyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UpdateCompanyAccountingPackage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void UpdateCompanyAccountingPackage(string key, int parentCompanyId, string version, string groupingName);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllAccountingPackagesByGroupingName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int[] GetAllAccountingPackagesByGroupingName(string key, string groupingName);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/RefreshFormRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceFormRegistrationInfo RefreshFormRegistrationInfo(string key, QuaraNo.ZalsaNex.ServiceFormRegistrationInfo oldinfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFormRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceFormRegistrationInfo[] GetFormRegistrationInfo(string key, int parentcompanyid, string theirid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFormRegistrationInfo2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceFormRegistrationInfo2[] GetFormRegistrationInfo2(string key, int parentcompanyid, string theirid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/FormsUsageRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string FormsUsageRequest(string key, int companyid, string theirid, string companyname, string taxtype, int entities, string reportingdate, string regcode, int acctpackid, string regcompanyname);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/IsAuthorizedForBinaryStream", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool IsAuthorizedForBinaryStream(string key, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetBinaryStreamMergeFileIfNeeded", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetBinaryStreamMergeFileIfNeededResponse GetBinaryStreamMergeFileIfNeeded(QuaraNo.ZalsaNex.GetBinaryStreamMergeFileIfNeededRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/IsAuthorizedForBinaryStream1099Only", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool IsAuthorizedForBinaryStream1099Only(string key, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetEmptyEFileInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.EFileInfo GetEmptyEFileInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetLastEFileSubmission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        System.DateTime GetLastEFileSubmission(string key, QuaraNo.ZalsaNex.EFileInfo einfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGenericStatusNew", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool GetGenericStatusNew();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGenericEFileStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool GetGenericEFileStatus(out string[] names, out string[] vals, string submissionid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Cancel94xSubsmission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool Cancel94xSubsmission(string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get94xSubStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string Get94xSubStatus(out string errorString, string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/LogCustomizationUsage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void LogCustomizationUsage(string webKey, int ap, int parentCompID, string theirID, System.Guid buildGuid, System.Guid appInstanceGuid, string custID, int custRunOrder, bool custWasExecuted);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSecureSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetSecureSpecResponse GetSecureSpec(QuaraNo.ZalsaNex.GetSecureSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetSpecResponse GetSpec(QuaraNo.ZalsaNex.GetSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGPIntegrationOptimizedParentCompanyIDs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetGPIntegrationOptimizedParentCompanyIDs(string webKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/LogIntelligentTrackerUsage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void LogIntelligentTrackerUsage(string webKey, QuaraNo.ZalsaNex.IntelligentCalendarAction action, QuaraNo.ZalsaNex.GenericUsageInfo GenericInfo, QuaraNo.ZalsaNex.TrackerCollection TrackerInfo, QuaraNo.ZalsaNex.FilingPaymentCollection FilingInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFieldMap401kInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.FieldMap401kInfo[] GetFieldMap401kInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSupported401kBanks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.Bank401kInfo[] GetSupported401kBanks(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSupportedNewHireStates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.StateJurisdictionInfo[] GetSupportedNewHireStates(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAgencyInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.AgencyInfo GetAgencyInfo(string key, int AgencyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/NHrequiresSUTAid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool NHrequiresSUTAid(string key, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetNewHireInstructionsFromAbbrev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.NHInstructions[] GetNewHireInstructionsFromAbbrev(string key, string jurAbbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetNewHireInstructions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.NHInstructions[] GetNewHireInstructions(string key, int JurisdictionID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetEFileURLinfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.AutoSubURL[] GetEFileURLinfo(string key, int SpecID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SetTypicaPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void SetTypicaPassword(string webkey, int companyid, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/EmailEEOFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.EmailEEOFileResponse EmailEEOFile(QuaraNo.ZalsaNex.EmailEEOFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSSAPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetSSAPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSSAlogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetSSAlogin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFsetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetFsetPassword(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFsetLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetFsetLogin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/RequestSSNVerificationPermission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool RequestSSNVerificationPermission(string key, int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/CanIProcessSSNV", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool CanIProcessSSNV(int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/FinishedProcessingSSNV", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void FinishedProcessingSSNV();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSSNVFailuresFromBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSBriefTypicaEmployee[] GetSSNVFailuresFromBatch(string key, int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SSNVGetPlaceInLine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int SSNVGetPlaceInLine(out int employeesahead, int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SSNVBatchCompletedCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int SSNVBatchCompletedCount(int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SSNVCancelBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void SSNVCancelBatch(string key, int batchid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SubmitSSNVRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.NewSSNVSubmitDTO SubmitSSNVRequest(int parentCompanyId, string requestSource, string webKey, QuaraNo.ZalsaNex.WSBriefTypicaEmployee[] employeesToSubmit);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/CheckOnSSNVRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.NewSSNVCheckBatchDTO CheckOnSSNVRequest(int parentCompanyId, string requestSource, string webKey, int batchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/SubmitSSNVBatch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int SubmitSSNVBatch(int companyID, string key, string EIN, QuaraNo.ZalsaNex.WSBriefTypicaEmployee[] briefemployees);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/CreateSSNVInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void CreateSSNVInvoice(string key, int parentcompanyid, string theircompanyname, string digitalsignature, int quantity);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/LogProVoyeur2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void LogProVoyeur2(string webkey, int companyid, string action, int emps, string regkey, int totalRAM, string OS, string DotNetVersion, string ProductVersion, int CPUMhz, string[] otherVals);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/LogCalculate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void LogCalculate(string webkey, string action, int companyid, string regkey, int emps);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetProRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceProRegistrationInfo GetProRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSpecialInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        object[] GetSpecialInfo(string key, int packageid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGarnishmentRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGarnishmentRegistrationInfo GetWSGarnishmentRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSGarnishmentRegistrationInfo2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSGarnishmentRegistrationInfo2 GetWSGarnishmentRegistrationInfo2(string webkey, string regkey, int employees);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGarnishmentRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GarnishmentRules GetGarnishmentRules(string webkey, string state, int garType, int payFrequency);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGarnishmentFeeRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GarnishmentFeeRules GetGarnishmentFeeRules(string webkey, string state, int garType, int payFrequency);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGarnishmentFeeRules2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GarnishmentFeeRules2 GetGarnishmentFeeRules2(string webkey, string state, int garType, int payFrequency);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetDailyFreq", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int GetDailyFreq();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetStatesNewHireOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.NewHireAtlasEParameters GetStatesNewHireOptions(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSDUInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SDUInfo GetSDUInfo(string key, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllSDUInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SDUInfo[] GetAllSDUInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGarTableDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GarTableDesc[] GetGarTableDescriptions(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWSSolHistRegistrationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WSSolHistRegistrationInfo GetWSSolHistRegistrationInfo(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAllPSDJurisdictions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.PSDJurisdiction[] GetAllPSDJurisdictions(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/TestProofOfConcept", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string TestProofOfConcept();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/WebServiceVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string WebServiceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetPaystubTrialStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool GetPaystubTrialStatus(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/LogSqlServerVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void LogSqlServerVersion(string key, int parentCompanyID, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetMinimumRequiredGPVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.MinGPVersionInfo GetMinimumRequiredGPVersion(string key, string GPVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGsServiceHashValue", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetGsServiceHashValue(string webkey, string hashKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAtlasFormBoxes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.AtlasFormBoxRow[] GetAtlasFormBoxes(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetStateW2sUsingEFPEngine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetStateW2sUsingEFPEngine(string webkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGarCalculationErrorResolutionSteps", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetGarCalculationErrorResolutionSteps(string webkey, string friendlyErrorMessage, string privateErrorMessage, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/IsInHouse", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool IsInHouse(string webkey, int parentcompanyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAuthorizedSpecInfos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SpecInfoWS2[] GetAuthorizedSpecInfos2(string key, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/CreateSerenicAuthorization", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string CreateSerenicAuthorization(string webkey, string payrollType, string companyName, string userNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/CreateAxaptaAuthorization", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string CreateAxaptaAuthorization(string webkey, string payrollType, string companyName, string axaptaSerialNumber, string axaptaVersionNumber, System.DateTime expirationDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCanadaForms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.CanadaForm[] GetCanadaForms(string key, string formname);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCanadaMetaFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetCanadaMetaFileResponse GetCanadaMetaFile(QuaraNo.ZalsaNex.GetCanadaMetaFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCanadaFormSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetCanadaFormSpecResponse GetCanadaFormSpec(QuaraNo.ZalsaNex.GetCanadaFormSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCanadaEFiler", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetCanadaEFilerResponse GetCanadaEFiler(QuaraNo.ZalsaNex.GetCanadaEFilerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCanadaSchemas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        byte[][] GetCanadaSchemas(string key, System.DateTime modifiedAfter);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetQuebecSchemas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        byte[][] GetQuebecSchemas(string key, System.DateTime modifiedAfter);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCanadaAuthorization", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.CanadaAuthorization GetCanadaAuthorization(string webkey, string regkey);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/DebugGetWeather4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string DebugGetWeather4();
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/DebugGetWeather2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string DebugGetWeather2(string zip);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWeather", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WeatherStruct GetWeather(string zip);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetWeatherFromRSS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.WeatherStruct GetWeatherFromRSS(string zip);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSoftwareFeeVisible", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool GetSoftwareFeeVisible(string key, int accountingPackageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetDMFTaxFormUploadOrConsentFeeCost", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        decimal GetDMFTaxFormUploadOrConsentFeeCost(string key, int accountingPackageID, int taxYear);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/HaveAd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool HaveAd(int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.AdInfo[] GetAds(int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFICAInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.FICAInfo GetFICAInfo(string key, int year);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetMinimumWage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        decimal GetMinimumWage(string key, string state);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetMinimumWageForCity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        decimal GetMinimumWageForCity(string key, string state, string city, int employeeCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetMinimumWageForCountyAndCity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        decimal GetMinimumWageForCountyAndCity(string key, string state, string county, string city, int employeeCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetGarnishmentMinimumWage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        decimal GetGarnishmentMinimumWage(string key, string state, string county, string city, int employeeCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadSubmissionWithOrigSubID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadSubmissionWithOrigSubIDResponse UploadSubmissionWithOrigSubID(QuaraNo.ZalsaNex.UploadSubmissionWithOrigSubIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UploadSubmission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.UploadSubmissionResponse UploadSubmission(QuaraNo.ZalsaNex.UploadSubmissionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/CancelSubsmission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool CancelSubsmission(string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSubStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetSubStatus(out string errorString, string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAgencyEFileID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetAgencyEFileID(out string errorString, string key, string GSid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCRMContactID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int GetCRMContactID(string key, string contactName, string contactEmail, string contactPhone, int companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetEfileDeadline", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        System.DateTime GetEfileDeadline(string key, System.DateTime RepDate, string Jurisdiciton, string taxtype, string subtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSutaAutoSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetSutaAutoSpecResponse GetSutaAutoSpec(QuaraNo.ZalsaNex.GetSutaAutoSpecRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/IsTKOExtendedCompanyKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool IsTKOExtendedCompanyKey(string key, string CompanyKey);

        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetLocalCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.LocalCode[] GetLocalCodes(string webkey);

        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetMunicipalityCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.MunicipalityCode[] GetMunicipalityCodes(string webkey);

        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetLocalityCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetLocalityCodes(string webkey);

        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetEfileOptionsFromSpecID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.EFileOptionWS[] GetEfileOptionsFromSpecID(string key, int SpecID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSpecGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SpecGroupWS[] GetSpecGroups(string key, QuaraNo.ZalsaNex.SpecInfoWS[] specs);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/IsThirdPartyPaystubClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool IsThirdPartyPaystubClient(string key, int parentCompanyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/UsesGenericConnectorIntegration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        bool UsesGenericConnectorIntegration(string key, int parentCompanyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/FederalConfiguration3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void FederalConfiguration3(string key, QuaraNo.ZalsaNex.VoyeurInformation voyeur, string[] otherdata);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/FederalConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        void FederalConfiguration(string key, QuaraNo.ZalsaNex.VoyeurInformation voyeur);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetEFileOptionsMediaBulk", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.EFileNameValue[] GetEFileOptionsMediaBulk(string key, QuaraNo.ZalsaNex.SpecInfoWS[] specs);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetInternetOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.EFileOptionWS[] GetInternetOptions(string key, int specID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetEFileOptionsInternetBulk", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.EFileNameValue[] GetEFileOptionsInternetBulk(string key, QuaraNo.ZalsaNex.SpecInfoWS[] specs);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetTCCInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetTCCInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFireTCC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetFireTCC(string key, string filingType);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get8027TCCInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string Get8027TCCInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/Get1042TCCInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string Get1042TCCInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAuthorizedSpecInfos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SpecInfoWS[] GetAuthorizedSpecInfos(string key, string companyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFormSpecGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SpecGroupWS GetFormSpecGroup(string key, string taxtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFormSpecInfoWS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SpecInfoWS GetFormSpecInfoWS(string key, string taxtype, string subtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetSpecInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SpecInfoWS GetSpecInfo(string key, int specID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAvailableSubmitterInfos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SubmitterInfoWS[] GetAvailableSubmitterInfos(string key, int specid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAgencyInfoFromSpecAndFormat", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.AgencyInfo GetAgencyInfoFromSpecAndFormat(string key, int SpecID, string Format);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetUpdateFoldersWithInternalTwin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetUpdateFoldersWithInternalTwin(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetUpdateBlockingLevel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int GetUpdateBlockingLevel(int companyid, string dotnetversion);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetUpdateBlockingLevel2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int GetUpdateBlockingLevel2(out string textForUpdateScreen, out string directLink, int companyid, string dotnetversion);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetUpdatedFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetUpdatedFileResponse GetUpdatedFile(QuaraNo.ZalsaNex.GetUpdatedFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetUpdatedFile2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GetUpdatedFile2Response GetUpdatedFile2(QuaraNo.ZalsaNex.GetUpdatedFile2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFileInfos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SerFileInfo[] GetFileInfos2(string key, QuaraNo.ZalsaNex.WSFileInfoRequest[] infoRequests);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFileInfos3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SerFileInfo[] GetFileInfos3(string key, QuaraNo.ZalsaNex.WSFileInfoRequest[] infoRequests, int parentCompanyID, string updateMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetFileInfos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.SerFileInfo[] GetFileInfos(string key, string productname);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/RefreshUpdateVersions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string RefreshUpdateVersions(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCompanyApplicationInfos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos(string key, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCompanyApplicationInfos2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GOUpdaterCompanyApplicationInfo[] GetCompanyApplicationInfos2(string key, int parentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCompanyArgumentUpdates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.GOUpdaterCompanyArgumentsInfos[] GetCompanyArgumentUpdates(string key, int ParentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetParentCompanyID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        int GetParentCompanyID(string key, string regCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCompanyName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string GetCompanyName(string key, int ParentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetCompanyAuthorizedReturnTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        string[] GetCompanyAuthorizedReturnTypes(string key, int ParentCompanyID);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAvailableForms2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceFormSpecInfo2[] GetAvailableForms2(string key, int companyid);
        
        [System.ServiceModel.OperationContractAttribute(Action="ZalsaNexSpace/GetAvailableForms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SSNRecordDto))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(QuaraNo.ZalsaNex.SpecField))]
        [System.ServiceModel.ServiceKnownType(typeof(object[][]))]
        QuaraNo.ZalsaNex.ServiceFormSpecInfo[] GetAvailableForms(string key);
    }
}
#pragma warning restore 1591
