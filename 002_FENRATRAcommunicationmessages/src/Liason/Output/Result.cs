/*
 * Result record with test code, value, unit, reference range, abnormal flags and completion time.
 * The processor turns each Result into a ResultItem using only its test code and value, with the
 * patient id taken from the nearest earlier Order.
 */
using System;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
        }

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
