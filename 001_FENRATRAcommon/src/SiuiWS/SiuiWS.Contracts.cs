namespace FENRATRA.common.SiuiWS {
    // The service contract and the wrapped request/response messages that the SiuiWSClient in Reference.cs
    // calls (SOAP 1.1, document/literal; the service answers with arrays of strings).
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", ConfigurationName="SiuiWS.SiuiWS")]
    public interface SiuiWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getCataloguesResponse getCatalogues(getCataloguesRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getCataloguesResponse> getCataloguesAsync(getCataloguesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getProviderInfoResponse getProviderInfo(getProviderInfoRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getProviderInfoResponse> getProviderInfoAsync(getProviderInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getProviderInfoForPhysicianResponse getProviderInfoForPhysician(getProviderInfoForPhysicianRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getProviderInfoForPhysicianResponse> getProviderInfoForPhysicianAsync(getProviderInfoForPhysicianRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sendReportReturn")]
        int sendReport(string reportType, string reportXML);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sendReportReturn")]
        System.Threading.Tasks.Task<int> sendReportAsync(string reportType, string reportXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getReportFeedbackResponse getReportFeedback(getReportFeedbackRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getReportFeedbackResponse> getReportFeedbackAsync(getReportFeedbackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRefundResponse getRefund(getRefundRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getRefundResponse> getRefundAsync(getRefundRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRefundForPhysicianResponse getRefundForPhysician(getRefundForPhysicianRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getRefundForPhysicianResponse> getRefundForPhysicianAsync(getRefundForPhysicianRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRefundForInvoiceResponse getRefundForInvoice(getRefundForInvoiceRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getRefundForInvoiceResponse> getRefundForInvoiceAsync(getRefundForInvoiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getDecisionsResponse getDecisions(getDecisionsRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getDecisionsResponse> getDecisionsAsync(getDecisionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        registerApplicationInstanceResponse registerApplicationInstance(registerApplicationInstanceRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<registerApplicationInstanceResponse> registerApplicationInstanceAsync(registerApplicationInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="isPhysicianOnContractReturn")]
        string isPhysicianOnContract(string contractNo, long physicianId, System.DateTime atDate);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="isPhysicianOnContractReturn")]
        System.Threading.Tasks.Task<string> isPhysicianOnContractAsync(string contractNo, long physicianId, System.DateTime atDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        generatePrescriptionSeriesResponse generatePrescriptionSeries(generatePrescriptionSeriesRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<generatePrescriptionSeriesResponse> generatePrescriptionSeriesAsync(generatePrescriptionSeriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getPrescriptionSeriesInfoResponse getPrescriptionSeriesInfo(getPrescriptionSeriesInfoRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getPrescriptionSeriesInfoResponse> getPrescriptionSeriesInfoAsync(getPrescriptionSeriesInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getPartnerInfoResponse getPartnerInfo(getPartnerInfoRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getPartnerInfoResponse> getPartnerInfoAsync(getPartnerInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRegisterFeedbackAggregatedResponse getRegisterFeedbackAggregated(getRegisterFeedbackAggregatedRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getRegisterFeedbackAggregatedResponse> getRegisterFeedbackAggregatedAsync(getRegisterFeedbackAggregatedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getRegisterFeedbackResponse getRegisterFeedback(getRegisterFeedbackRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getRegisterFeedbackResponse> getRegisterFeedbackAsync(getRegisterFeedbackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sendSupplierDataReturn")]
        long sendSupplierData(string supplierType, string reportXML);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="sendSupplierDataReturn")]
        System.Threading.Tasks.Task<long> sendSupplierDataAsync(string supplierType, string reportXML);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getSupplierFeedbackResponse getSupplierFeedback(getSupplierFeedbackRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getSupplierFeedbackResponse> getSupplierFeedbackAsync(getSupplierFeedbackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getPhysicianCataloguesResponse getPhysicianCatalogues(getPhysicianCataloguesRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<getPhysicianCataloguesResponse> getPhysicianCataloguesAsync(getPhysicianCataloguesRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCatalogues", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getCataloguesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string partnerCategory;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public System.DateTime start;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProviderInfo", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getProviderInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string partnerCategory;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=1)]
        public System.DateTime start;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=2)]
        public System.DateTime stop;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=3)]
        public string uic;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReportFeedback", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getReportFeedbackRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string fileName;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedback", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getRegisterFeedbackRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public string filename;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSupplierFeedback", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getSupplierFeedbackRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        public long refId;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPhysicianCatalogues", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getPhysicianCataloguesRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCataloguesResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getCataloguesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getCataloguesReturn")]
        public string[] getCataloguesReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProviderInfoResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getProviderInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getProviderInfoReturn")]
        public string[] getProviderInfoReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProviderInfoForPhysicianResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getProviderInfoForPhysicianResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getProviderInfoForPhysicianReturn")]
        public string[] getProviderInfoForPhysicianReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReportFeedbackResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getReportFeedbackResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getReportFeedbackReturn")]
        public string[] getReportFeedbackReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRefundResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getRefundResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRefundReturn")]
        public string[] getRefundReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRefundForPhysicianResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getRefundForPhysicianResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRefundForPhysicianReturn")]
        public string[] getRefundForPhysicianReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRefundForInvoiceResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getRefundForInvoiceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRefundForInvoiceReturn")]
        public string[] getRefundForInvoiceReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDecisionsResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getDecisionsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getDecisionsReturn")]
        public string[] getDecisionsReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="registerApplicationInstanceResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class registerApplicationInstanceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("registerApplicationInstanceReturn")]
        public string[] registerApplicationInstanceReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="generatePrescriptionSeriesResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class generatePrescriptionSeriesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("generatePrescriptionSeriesReturn")]
        public string[] generatePrescriptionSeriesReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPrescriptionSeriesInfoResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getPrescriptionSeriesInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPrescriptionSeriesInfoReturn")]
        public string[] getPrescriptionSeriesInfoReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPartnerInfoResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getPartnerInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPartnerInfoReturn")]
        public string[] getPartnerInfoReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedbackAggregatedResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getRegisterFeedbackAggregatedResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRegisterFeedbackAggregatedReturn")]
        public string[] getRegisterFeedbackAggregatedReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getRegisterFeedbackResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getRegisterFeedbackResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getRegisterFeedbackReturn")]
        public string[] getRegisterFeedbackReturn;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSupplierFeedbackResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getSupplierFeedbackResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getSupplierFeedbackReturn")]
        public string[] getSupplierFeedbackReturn;
    }
}
