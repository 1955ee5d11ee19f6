/*
 * Result record output; the processor forwards the test code, value and qualitative value into a
 * ResultItem, while ResultMU and ResultCompleted stay here.
 */
using System;

namespace FENRATRA.communication.messages.ClinitekAdvantus.Output
{
    public class Result : OutputBase
    {
        public Result() { }

        public Result(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultQualiValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
