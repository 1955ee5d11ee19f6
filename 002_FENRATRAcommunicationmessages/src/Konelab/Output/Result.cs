/*
 * Result record for the Konelab link: test code, value, unit, reference range, abnormal flags and
 * completion time. The Konelab ReceptionProcessor uses only the test code and value when it builds
 * ResultItems.
 */
using System;

namespace FENRATRA.communication.messages.Konelab.Output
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
