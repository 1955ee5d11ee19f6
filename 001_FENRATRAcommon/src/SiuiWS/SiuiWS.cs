namespace FENRATRA.common.SiuiWS {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getProviderInfoForPhysician", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getProviderInfoForPhysicianRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public System.DateTime start;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public System.DateTime stop;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public string stencilNo;

        public getProviderInfoForPhysicianRequest() {
        }

        public getProviderInfoForPhysicianRequest(string partnerCategory, System.DateTime start, System.DateTime stop, string uic, string stencilNo) {
            this.partnerCategory = partnerCategory;
            this.start = start;
            this.stop = stop;
            this.uic = uic;
            this.stencilNo = stencilNo;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getRefund", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getRefundRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public System.DateTime start;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public System.DateTime stop;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        public getRefundRequest() {
        }

        public getRefundRequest(string partnerCategory, System.DateTime start, System.DateTime stop, string uic) {
            this.partnerCategory = partnerCategory;
            this.start = start;
            this.stop = stop;
            this.uic = uic;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getRefundForPhysician", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getRefundForPhysicianRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public System.DateTime start;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public System.DateTime stop;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public string stencil;

        public getRefundForPhysicianRequest() {
        }

        public getRefundForPhysicianRequest(string partnerCategory, System.DateTime start, System.DateTime stop, string uic, string stencil) {
            this.partnerCategory = partnerCategory;
            this.start = start;
            this.stop = stop;
            this.uic = uic;
            this.stencil = stencil;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getRefundForInvoice", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getRefundForInvoiceRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string invoiceNumber;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public System.DateTime invoiceDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        public getRefundForInvoiceRequest() {
        }

        public getRefundForInvoiceRequest(string partnerCategory, string invoiceNumber, System.DateTime invoiceDate, string uic) {
            this.partnerCategory = partnerCategory;
            this.invoiceNumber = invoiceNumber;
            this.invoiceDate = invoiceDate;
            this.uic = uic;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getDecisions", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getDecisionsRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCategory;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string requestXml;

        public getDecisionsRequest() {
        }

        public getDecisionsRequest(string partnerCategory, string requestXml) {
            this.partnerCategory = partnerCategory;
            this.requestXml = requestXml;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "registerApplicationInstance", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class registerApplicationInstanceRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string provType;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string uic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public string ctrNo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string serialNo;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public System.DateTime regDate;

        public registerApplicationInstanceRequest() {
        }

        public registerApplicationInstanceRequest(string provType, string uic, string ctrNo, string serialNo, System.DateTime regDate) {
            this.provType = provType;
            this.uic = uic;
            this.ctrNo = ctrNo;
            this.serialNo = serialNo;
            this.regDate = regDate;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "generatePrescriptionSeries", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class generatePrescriptionSeriesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string categoryCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string orgUnitCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public string uic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string subUnitCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public System.DateTime validFrom;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 5)]
        public bool isOnLine;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 6)]
        public int quantity;

        public generatePrescriptionSeriesRequest() {
        }

        public generatePrescriptionSeriesRequest(string categoryCode, string orgUnitCode, string uic, string subUnitCode, System.DateTime validFrom, bool isOnLine, int quantity) {
            this.categoryCode = categoryCode;
            this.orgUnitCode = orgUnitCode;
            this.uic = uic;
            this.subUnitCode = subUnitCode;
            this.validFrom = validFrom;
            this.isOnLine = isOnLine;
            this.quantity = quantity;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getPrescriptionSeriesInfo", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getPrescriptionSeriesInfoRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string categoryCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string orgUnitCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public string uic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string subUnitCode;

        public getPrescriptionSeriesInfoRequest() {
        }

        public getPrescriptionSeriesInfoRequest(string categoryCode, string orgUnitCode, string uic, string subUnitCode) {
            this.categoryCode = categoryCode;
            this.orgUnitCode = orgUnitCode;
            this.uic = uic;
            this.subUnitCode = subUnitCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getPartnerInfo", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getPartnerInfoRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public System.DateTime startDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public System.DateTime stopDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public string uic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 4)]
        public string subUnitCode;

        public getPartnerInfoRequest() {
        }

        public getPartnerInfoRequest(string partnerCode, System.DateTime startDate, System.DateTime stopDate, string uic, string subUnitCode) {
            this.partnerCode = partnerCode;
            this.startDate = startDate;
            this.stopDate = stopDate;
            this.uic = uic;
            this.subUnitCode = subUnitCode;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "getRegisterFeedbackAggregated", WrapperNamespace = "http://webservices.utils.svapnt.siveco.ro", IsWrapped = true)]
    public class getRegisterFeedbackAggregatedRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 0)]
        public string partnerUic;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 1)]
        public string partnerWorkplace;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 2)]
        public System.DateTime start;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://webservices.utils.svapnt.siveco.ro", Order = 3)]
        public System.DateTime stop;

        public getRegisterFeedbackAggregatedRequest() {
        }

        public getRegisterFeedbackAggregatedRequest(string partnerUic, string partnerWorkplace, System.DateTime start, System.DateTime stop) {
            this.partnerUic = partnerUic;
            this.partnerWorkplace = partnerWorkplace;
            this.start = start;
            this.stop = stop;
        }
    }
}
