/*
 * Data from one result record. ResultMessage.TryParse sets ManufacturerDefinedTestCode,
 * ResultValue and ResultMU as raw text; the rest keep null or DateTime.MinValue.
 * ReceptionProcessor pairs each result with its order.
 */
using System;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class Result : OutputBase
    {
        public Result() : base()
        {
        }

        public Result(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        public string ReferenceLow { get; set; }
        public string ReferenceHigh { get; set; }
        public string AbnormalFlags { get; set; }
        public DateTime ResultCompleted { get; set; }

    }
}
