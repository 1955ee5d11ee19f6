namespace FENRATRA.common.SiuiWS {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPhysicianCataloguesResponse", WrapperNamespace="http://webservices.utils.svapnt.siveco.ro", IsWrapped=true)]
    public class getPhysicianCataloguesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webservices.utils.svapnt.siveco.ro", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("getPhysicianCataloguesReturn")]
        public string[] getPhysicianCataloguesReturn;
        
        public getPhysicianCataloguesResponse() {
        }
        
        public getPhysicianCataloguesResponse(string[] getPhysicianCataloguesReturn) {
            this.getPhysicianCataloguesReturn = getPhysicianCataloguesReturn;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SiuiWSClient : System.ServiceModel.ClientBase<FENRATRA.common.SiuiWS.SiuiWS>, FENRATRA.common.SiuiWS.SiuiWS {
        
        public SiuiWSClient() {
        }
        
        public SiuiWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SiuiWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SiuiWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SiuiWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getCataloguesResponse FENRATRA.common.SiuiWS.SiuiWS.getCatalogues(FENRATRA.common.SiuiWS.getCataloguesRequest request) {
            return base.Channel.getCatalogues(request);
        }
        
        public string[] getCatalogues(string partnerCategory, System.DateTime start) {
            FENRATRA.common.SiuiWS.getCataloguesRequest inValue = new FENRATRA.common.SiuiWS.getCataloguesRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            FENRATRA.common.SiuiWS.getCataloguesResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getCatalogues(inValue);
            return retVal.getCataloguesReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getCataloguesResponse> FENRATRA.common.SiuiWS.SiuiWS.getCataloguesAsync(FENRATRA.common.SiuiWS.getCataloguesRequest request) {
            return base.Channel.getCataloguesAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getCataloguesResponse> getCataloguesAsync(string partnerCategory, System.DateTime start) {
            FENRATRA.common.SiuiWS.getCataloguesRequest inValue = new FENRATRA.common.SiuiWS.getCataloguesRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getCataloguesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getProviderInfoResponse FENRATRA.common.SiuiWS.SiuiWS.getProviderInfo(FENRATRA.common.SiuiWS.getProviderInfoRequest request) {
            return base.Channel.getProviderInfo(request);
        }
        
        public string[] getProviderInfo(string partnerCategory, System.DateTime start, System.DateTime stop, string uic) {
            FENRATRA.common.SiuiWS.getProviderInfoRequest inValue = new FENRATRA.common.SiuiWS.getProviderInfoRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            FENRATRA.common.SiuiWS.getProviderInfoResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getProviderInfo(inValue);
            return retVal.getProviderInfoReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getProviderInfoResponse> FENRATRA.common.SiuiWS.SiuiWS.getProviderInfoAsync(FENRATRA.common.SiuiWS.getProviderInfoRequest request) {
            return base.Channel.getProviderInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getProviderInfoResponse> getProviderInfoAsync(string partnerCategory, System.DateTime start, System.DateTime stop, string uic) {
            FENRATRA.common.SiuiWS.getProviderInfoRequest inValue = new FENRATRA.common.SiuiWS.getProviderInfoRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getProviderInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getProviderInfoForPhysicianResponse FENRATRA.common.SiuiWS.SiuiWS.getProviderInfoForPhysician(FENRATRA.common.SiuiWS.getProviderInfoForPhysicianRequest request) {
            return base.Channel.getProviderInfoForPhysician(request);
        }
        
        public string[] getProviderInfoForPhysician(string partnerCategory, System.DateTime start, System.DateTime stop, string uic, string stencilNo) {
            FENRATRA.common.SiuiWS.getProviderInfoForPhysicianRequest inValue = new FENRATRA.common.SiuiWS.getProviderInfoForPhysicianRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            inValue.stencilNo = stencilNo;
            FENRATRA.common.SiuiWS.getProviderInfoForPhysicianResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getProviderInfoForPhysician(inValue);
            return retVal.getProviderInfoForPhysicianReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getProviderInfoForPhysicianResponse> FENRATRA.common.SiuiWS.SiuiWS.getProviderInfoForPhysicianAsync(FENRATRA.common.SiuiWS.getProviderInfoForPhysicianRequest request) {
            return base.Channel.getProviderInfoForPhysicianAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getProviderInfoForPhysicianResponse> getProviderInfoForPhysicianAsync(string partnerCategory, System.DateTime start, System.DateTime stop, string uic, string stencilNo) {
            FENRATRA.common.SiuiWS.getProviderInfoForPhysicianRequest inValue = new FENRATRA.common.SiuiWS.getProviderInfoForPhysicianRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            inValue.stencilNo = stencilNo;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getProviderInfoForPhysicianAsync(inValue);
        }
        
        public int sendReport(string reportType, string reportXML) {
            return base.Channel.sendReport(reportType, reportXML);
        }
        
        public System.Threading.Tasks.Task<int> sendReportAsync(string reportType, string reportXML) {
            return base.Channel.sendReportAsync(reportType, reportXML);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getReportFeedbackResponse FENRATRA.common.SiuiWS.SiuiWS.getReportFeedback(FENRATRA.common.SiuiWS.getReportFeedbackRequest request) {
            return base.Channel.getReportFeedback(request);
        }
        
        public string[] getReportFeedback(string fileName) {
            FENRATRA.common.SiuiWS.getReportFeedbackRequest inValue = new FENRATRA.common.SiuiWS.getReportFeedbackRequest();
            inValue.fileName = fileName;
            FENRATRA.common.SiuiWS.getReportFeedbackResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getReportFeedback(inValue);
            return retVal.getReportFeedbackReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getReportFeedbackResponse> FENRATRA.common.SiuiWS.SiuiWS.getReportFeedbackAsync(FENRATRA.common.SiuiWS.getReportFeedbackRequest request) {
            return base.Channel.getReportFeedbackAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getReportFeedbackResponse> getReportFeedbackAsync(string fileName) {
            FENRATRA.common.SiuiWS.getReportFeedbackRequest inValue = new FENRATRA.common.SiuiWS.getReportFeedbackRequest();
            inValue.fileName = fileName;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getReportFeedbackAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getRefundResponse FENRATRA.common.SiuiWS.SiuiWS.getRefund(FENRATRA.common.SiuiWS.getRefundRequest request) {
            return base.Channel.getRefund(request);
        }
        
        public string[] getRefund(string partnerCategory, System.DateTime start, System.DateTime stop, string uic) {
            FENRATRA.common.SiuiWS.getRefundRequest inValue = new FENRATRA.common.SiuiWS.getRefundRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            FENRATRA.common.SiuiWS.getRefundResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRefund(inValue);
            return retVal.getRefundReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRefundResponse> FENRATRA.common.SiuiWS.SiuiWS.getRefundAsync(FENRATRA.common.SiuiWS.getRefundRequest request) {
            return base.Channel.getRefundAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRefundResponse> getRefundAsync(string partnerCategory, System.DateTime start, System.DateTime stop, string uic) {
            FENRATRA.common.SiuiWS.getRefundRequest inValue = new FENRATRA.common.SiuiWS.getRefundRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRefundAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getRefundForPhysicianResponse FENRATRA.common.SiuiWS.SiuiWS.getRefundForPhysician(FENRATRA.common.SiuiWS.getRefundForPhysicianRequest request) {
            return base.Channel.getRefundForPhysician(request);
        }
        
        public string[] getRefundForPhysician(string partnerCategory, System.DateTime start, System.DateTime stop, string uic, string stencil) {
            FENRATRA.common.SiuiWS.getRefundForPhysicianRequest inValue = new FENRATRA.common.SiuiWS.getRefundForPhysicianRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            inValue.stencil = stencil;
            FENRATRA.common.SiuiWS.getRefundForPhysicianResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRefundForPhysician(inValue);
            return retVal.getRefundForPhysicianReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRefundForPhysicianResponse> FENRATRA.common.SiuiWS.SiuiWS.getRefundForPhysicianAsync(FENRATRA.common.SiuiWS.getRefundForPhysicianRequest request) {
            return base.Channel.getRefundForPhysicianAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRefundForPhysicianResponse> getRefundForPhysicianAsync(string partnerCategory, System.DateTime start, System.DateTime stop, string uic, string stencil) {
            FENRATRA.common.SiuiWS.getRefundForPhysicianRequest inValue = new FENRATRA.common.SiuiWS.getRefundForPhysicianRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.start = start;
            inValue.stop = stop;
            inValue.uic = uic;
            inValue.stencil = stencil;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRefundForPhysicianAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getRefundForInvoiceResponse FENRATRA.common.SiuiWS.SiuiWS.getRefundForInvoice(FENRATRA.common.SiuiWS.getRefundForInvoiceRequest request) {
            return base.Channel.getRefundForInvoice(request);
        }
        
        public string[] getRefundForInvoice(string partnerCategory, string invoiceNumber, System.DateTime invoiceDate, string uic) {
            FENRATRA.common.SiuiWS.getRefundForInvoiceRequest inValue = new FENRATRA.common.SiuiWS.getRefundForInvoiceRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.invoiceNumber = invoiceNumber;
            inValue.invoiceDate = invoiceDate;
            inValue.uic = uic;
            FENRATRA.common.SiuiWS.getRefundForInvoiceResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRefundForInvoice(inValue);
            return retVal.getRefundForInvoiceReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRefundForInvoiceResponse> FENRATRA.common.SiuiWS.SiuiWS.getRefundForInvoiceAsync(FENRATRA.common.SiuiWS.getRefundForInvoiceRequest request) {
            return base.Channel.getRefundForInvoiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRefundForInvoiceResponse> getRefundForInvoiceAsync(string partnerCategory, string invoiceNumber, System.DateTime invoiceDate, string uic) {
            FENRATRA.common.SiuiWS.getRefundForInvoiceRequest inValue = new FENRATRA.common.SiuiWS.getRefundForInvoiceRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.invoiceNumber = invoiceNumber;
            inValue.invoiceDate = invoiceDate;
            inValue.uic = uic;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRefundForInvoiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getDecisionsResponse FENRATRA.common.SiuiWS.SiuiWS.getDecisions(FENRATRA.common.SiuiWS.getDecisionsRequest request) {
            return base.Channel.getDecisions(request);
        }
        
        public string[] getDecisions(string partnerCategory, string requestXml) {
            FENRATRA.common.SiuiWS.getDecisionsRequest inValue = new FENRATRA.common.SiuiWS.getDecisionsRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.requestXml = requestXml;
            FENRATRA.common.SiuiWS.getDecisionsResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getDecisions(inValue);
            return retVal.getDecisionsReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getDecisionsResponse> FENRATRA.common.SiuiWS.SiuiWS.getDecisionsAsync(FENRATRA.common.SiuiWS.getDecisionsRequest request) {
            return base.Channel.getDecisionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getDecisionsResponse> getDecisionsAsync(string partnerCategory, string requestXml) {
            FENRATRA.common.SiuiWS.getDecisionsRequest inValue = new FENRATRA.common.SiuiWS.getDecisionsRequest();
            inValue.partnerCategory = partnerCategory;
            inValue.requestXml = requestXml;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getDecisionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.registerApplicationInstanceResponse FENRATRA.common.SiuiWS.SiuiWS.registerApplicationInstance(FENRATRA.common.SiuiWS.registerApplicationInstanceRequest request) {
            return base.Channel.registerApplicationInstance(request);
        }
        
        public string[] registerApplicationInstance(string provType, string uic, string ctrNo, string serialNo, System.DateTime regDate) {
            FENRATRA.common.SiuiWS.registerApplicationInstanceRequest inValue = new FENRATRA.common.SiuiWS.registerApplicationInstanceRequest();
            inValue.provType = provType;
            inValue.uic = uic;
            inValue.ctrNo = ctrNo;
            inValue.serialNo = serialNo;
            inValue.regDate = regDate;
            FENRATRA.common.SiuiWS.registerApplicationInstanceResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).registerApplicationInstance(inValue);
            return retVal.registerApplicationInstanceReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.registerApplicationInstanceResponse> FENRATRA.common.SiuiWS.SiuiWS.registerApplicationInstanceAsync(FENRATRA.common.SiuiWS.registerApplicationInstanceRequest request) {
            return base.Channel.registerApplicationInstanceAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.registerApplicationInstanceResponse> registerApplicationInstanceAsync(string provType, string uic, string ctrNo, string serialNo, System.DateTime regDate) {
            FENRATRA.common.SiuiWS.registerApplicationInstanceRequest inValue = new FENRATRA.common.SiuiWS.registerApplicationInstanceRequest();
            inValue.provType = provType;
            inValue.uic = uic;
            inValue.ctrNo = ctrNo;
            inValue.serialNo = serialNo;
            inValue.regDate = regDate;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).registerApplicationInstanceAsync(inValue);
        }
        
        public string isPhysicianOnContract(string contractNo, long physicianId, System.DateTime atDate) {
            return base.Channel.isPhysicianOnContract(contractNo, physicianId, atDate);
        }
        
        public System.Threading.Tasks.Task<string> isPhysicianOnContractAsync(string contractNo, long physicianId, System.DateTime atDate) {
            return base.Channel.isPhysicianOnContractAsync(contractNo, physicianId, atDate);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.generatePrescriptionSeriesResponse FENRATRA.common.SiuiWS.SiuiWS.generatePrescriptionSeries(FENRATRA.common.SiuiWS.generatePrescriptionSeriesRequest request) {
            return base.Channel.generatePrescriptionSeries(request);
        }
        
        public string[] generatePrescriptionSeries(string categoryCode, string orgUnitCode, string uic, string subUnitCode, System.DateTime validFrom, bool isOnLine, int quantity) {
            FENRATRA.common.SiuiWS.generatePrescriptionSeriesRequest inValue = new FENRATRA.common.SiuiWS.generatePrescriptionSeriesRequest();
            inValue.categoryCode = categoryCode;
            inValue.orgUnitCode = orgUnitCode;
            inValue.uic = uic;
            inValue.subUnitCode = subUnitCode;
            inValue.validFrom = validFrom;
            inValue.isOnLine = isOnLine;
            inValue.quantity = quantity;
            FENRATRA.common.SiuiWS.generatePrescriptionSeriesResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).generatePrescriptionSeries(inValue);
            return retVal.generatePrescriptionSeriesReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.generatePrescriptionSeriesResponse> FENRATRA.common.SiuiWS.SiuiWS.generatePrescriptionSeriesAsync(FENRATRA.common.SiuiWS.generatePrescriptionSeriesRequest request) {
            return base.Channel.generatePrescriptionSeriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.generatePrescriptionSeriesResponse> generatePrescriptionSeriesAsync(string categoryCode, string orgUnitCode, string uic, string subUnitCode, System.DateTime validFrom, bool isOnLine, int quantity) {
            FENRATRA.common.SiuiWS.generatePrescriptionSeriesRequest inValue = new FENRATRA.common.SiuiWS.generatePrescriptionSeriesRequest();
            inValue.categoryCode = categoryCode;
            inValue.orgUnitCode = orgUnitCode;
            inValue.uic = uic;
            inValue.subUnitCode = subUnitCode;
            inValue.validFrom = validFrom;
            inValue.isOnLine = isOnLine;
            inValue.quantity = quantity;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).generatePrescriptionSeriesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoResponse FENRATRA.common.SiuiWS.SiuiWS.getPrescriptionSeriesInfo(FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoRequest request) {
            return base.Channel.getPrescriptionSeriesInfo(request);
        }
        
        public string[] getPrescriptionSeriesInfo(string categoryCode, string orgUnitCode, string uic, string subUnitCode) {
            FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoRequest inValue = new FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoRequest();
            inValue.categoryCode = categoryCode;
            inValue.orgUnitCode = orgUnitCode;
            inValue.uic = uic;
            inValue.subUnitCode = subUnitCode;
            FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getPrescriptionSeriesInfo(inValue);
            return retVal.getPrescriptionSeriesInfoReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoResponse> FENRATRA.common.SiuiWS.SiuiWS.getPrescriptionSeriesInfoAsync(FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoRequest request) {
            return base.Channel.getPrescriptionSeriesInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoResponse> getPrescriptionSeriesInfoAsync(string categoryCode, string orgUnitCode, string uic, string subUnitCode) {
            FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoRequest inValue = new FENRATRA.common.SiuiWS.getPrescriptionSeriesInfoRequest();
            inValue.categoryCode = categoryCode;
            inValue.orgUnitCode = orgUnitCode;
            inValue.uic = uic;
            inValue.subUnitCode = subUnitCode;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getPrescriptionSeriesInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getPartnerInfoResponse FENRATRA.common.SiuiWS.SiuiWS.getPartnerInfo(FENRATRA.common.SiuiWS.getPartnerInfoRequest request) {
            return base.Channel.getPartnerInfo(request);
        }
        
        public string[] getPartnerInfo(string partnerCode, System.DateTime startDate, System.DateTime stopDate, string uic, string subUnitCode) {
            FENRATRA.common.SiuiWS.getPartnerInfoRequest inValue = new FENRATRA.common.SiuiWS.getPartnerInfoRequest();
            inValue.partnerCode = partnerCode;
            inValue.startDate = startDate;
            inValue.stopDate = stopDate;
            inValue.uic = uic;
            inValue.subUnitCode = subUnitCode;
            FENRATRA.common.SiuiWS.getPartnerInfoResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getPartnerInfo(inValue);
            return retVal.getPartnerInfoReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getPartnerInfoResponse> FENRATRA.common.SiuiWS.SiuiWS.getPartnerInfoAsync(FENRATRA.common.SiuiWS.getPartnerInfoRequest request) {
            return base.Channel.getPartnerInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getPartnerInfoResponse> getPartnerInfoAsync(string partnerCode, System.DateTime startDate, System.DateTime stopDate, string uic, string subUnitCode) {
            FENRATRA.common.SiuiWS.getPartnerInfoRequest inValue = new FENRATRA.common.SiuiWS.getPartnerInfoRequest();
            inValue.partnerCode = partnerCode;
            inValue.startDate = startDate;
            inValue.stopDate = stopDate;
            inValue.uic = uic;
            inValue.subUnitCode = subUnitCode;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getPartnerInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedResponse FENRATRA.common.SiuiWS.SiuiWS.getRegisterFeedbackAggregated(FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedRequest request) {
            return base.Channel.getRegisterFeedbackAggregated(request);
        }
        
        public string[] getRegisterFeedbackAggregated(string partnerUic, string partnerWorkplace, System.DateTime start, System.DateTime stop) {
            FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedRequest inValue = new FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedRequest();
            inValue.partnerUic = partnerUic;
            inValue.partnerWorkplace = partnerWorkplace;
            inValue.start = start;
            inValue.stop = stop;
            FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRegisterFeedbackAggregated(inValue);
            return retVal.getRegisterFeedbackAggregatedReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedResponse> FENRATRA.common.SiuiWS.SiuiWS.getRegisterFeedbackAggregatedAsync(FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedRequest request) {
            return base.Channel.getRegisterFeedbackAggregatedAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedResponse> getRegisterFeedbackAggregatedAsync(string partnerUic, string partnerWorkplace, System.DateTime start, System.DateTime stop) {
            FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedRequest inValue = new FENRATRA.common.SiuiWS.getRegisterFeedbackAggregatedRequest();
            inValue.partnerUic = partnerUic;
            inValue.partnerWorkplace = partnerWorkplace;
            inValue.start = start;
            inValue.stop = stop;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRegisterFeedbackAggregatedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getRegisterFeedbackResponse FENRATRA.common.SiuiWS.SiuiWS.getRegisterFeedback(FENRATRA.common.SiuiWS.getRegisterFeedbackRequest request) {
            return base.Channel.getRegisterFeedback(request);
        }
        
        public string[] getRegisterFeedback(string filename) {
            FENRATRA.common.SiuiWS.getRegisterFeedbackRequest inValue = new FENRATRA.common.SiuiWS.getRegisterFeedbackRequest();
            inValue.filename = filename;
            FENRATRA.common.SiuiWS.getRegisterFeedbackResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRegisterFeedback(inValue);
            return retVal.getRegisterFeedbackReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRegisterFeedbackResponse> FENRATRA.common.SiuiWS.SiuiWS.getRegisterFeedbackAsync(FENRATRA.common.SiuiWS.getRegisterFeedbackRequest request) {
            return base.Channel.getRegisterFeedbackAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getRegisterFeedbackResponse> getRegisterFeedbackAsync(string filename) {
            FENRATRA.common.SiuiWS.getRegisterFeedbackRequest inValue = new FENRATRA.common.SiuiWS.getRegisterFeedbackRequest();
            inValue.filename = filename;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getRegisterFeedbackAsync(inValue);
        }
        
        public long sendSupplierData(string supplierType, string reportXML) {
            return base.Channel.sendSupplierData(supplierType, reportXML);
        }
        
        public System.Threading.Tasks.Task<long> sendSupplierDataAsync(string supplierType, string reportXML) {
            return base.Channel.sendSupplierDataAsync(supplierType, reportXML);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getSupplierFeedbackResponse FENRATRA.common.SiuiWS.SiuiWS.getSupplierFeedback(FENRATRA.common.SiuiWS.getSupplierFeedbackRequest request) {
            return base.Channel.getSupplierFeedback(request);
        }
        
        public string[] getSupplierFeedback(long refId) {
            FENRATRA.common.SiuiWS.getSupplierFeedbackRequest inValue = new FENRATRA.common.SiuiWS.getSupplierFeedbackRequest();
            inValue.refId = refId;
            FENRATRA.common.SiuiWS.getSupplierFeedbackResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getSupplierFeedback(inValue);
            return retVal.getSupplierFeedbackReturn;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getSupplierFeedbackResponse> FENRATRA.common.SiuiWS.SiuiWS.getSupplierFeedbackAsync(FENRATRA.common.SiuiWS.getSupplierFeedbackRequest request) {
            return base.Channel.getSupplierFeedbackAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getSupplierFeedbackResponse> getSupplierFeedbackAsync(long refId) {
            FENRATRA.common.SiuiWS.getSupplierFeedbackRequest inValue = new FENRATRA.common.SiuiWS.getSupplierFeedbackRequest();
            inValue.refId = refId;
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getSupplierFeedbackAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FENRATRA.common.SiuiWS.getPhysicianCataloguesResponse FENRATRA.common.SiuiWS.SiuiWS.getPhysicianCatalogues(FENRATRA.common.SiuiWS.getPhysicianCataloguesRequest request) {
            return base.Channel.getPhysicianCatalogues(request);
        }
        
        public string[] getPhysicianCatalogues() {
            FENRATRA.common.SiuiWS.getPhysicianCataloguesRequest inValue = new FENRATRA.common.SiuiWS.getPhysicianCataloguesRequest();
            FENRATRA.common.SiuiWS.getPhysicianCataloguesResponse retVal = ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getPhysicianCatalogues(inValue);
            return retVal.getPhysicianCataloguesReturn;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getPhysicianCataloguesResponse> FENRATRA.common.SiuiWS.SiuiWS.getPhysicianCataloguesAsync(FENRATRA.common.SiuiWS.getPhysicianCataloguesRequest request) {
            return base.Channel.getPhysicianCataloguesAsync(request);
        }
        
        public System.Threading.Tasks.Task<FENRATRA.common.SiuiWS.getPhysicianCataloguesResponse> getPhysicianCataloguesAsync() {
            FENRATRA.common.SiuiWS.getPhysicianCataloguesRequest inValue = new FENRATRA.common.SiuiWS.getPhysicianCataloguesRequest();
            return ((FENRATRA.common.SiuiWS.SiuiWS)(this)).getPhysicianCataloguesAsync(inValue);
        }
    }
}
