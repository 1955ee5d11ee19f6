/*
 * Result record data. The copy constructor carries only sequence and record type. The result
 * parser fills test code, value and unit, and leaves ResultCompleted at its default.
 */
using System;

namespace FENRATRA.communication.messages.LifotronicH8.Output
{
    public class Result : OutputBase
    {
        public Result() : base() { }

        public Result(OutputBase other): base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
