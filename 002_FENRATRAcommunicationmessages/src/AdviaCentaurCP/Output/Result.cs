/*
 * Holds a result record's parts as text, with ResultCompleted the only typed value; the OutputBase
 * constructor copies only Sequence and RecordTypeId.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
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
        public string ResultMU { get; set; }
        public string ReferenceLow { get; set; }
        public string ReferenceHigh { get; set; }
        public string AbnormalFlags { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
