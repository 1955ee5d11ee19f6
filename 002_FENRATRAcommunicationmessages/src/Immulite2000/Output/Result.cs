/*
 * Result record output holding the test code, value, unit, reference range and abnormal flags as
 * raw strings, plus the completion time. The copying constructor copies only Sequence and
 * RecordTypeId, so ResultCompleted stays DateTime.MinValue until set.
 */
using System;

namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public class Result : OutputBase
    {
        public Result() { }
        public Result(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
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
