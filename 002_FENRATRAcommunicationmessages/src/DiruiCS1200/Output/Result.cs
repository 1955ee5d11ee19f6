/*
 * Output record for a result line with test code, value, unit, reference bounds, abnormal flags
 * and completion time. The copy constructor takes only Sequence and RecordTypeId, and
 * ReceptionProcessor reads just the test code and value.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200.Output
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
