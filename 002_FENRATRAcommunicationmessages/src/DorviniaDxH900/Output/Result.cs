/*
 * Output object for one DxH900 result record. The copy constructor copies only Sequence and
 * RecordTypeId; test code, value and unit stay null, and ResultCompleted stays at
 * DateTime.MinValue.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class Result : OutputBase
    {
        public Result() : base() { }

        public Result(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public String ManufacturerDefinedTestCode { get; set; }

        public String ResultValue { get; set; }

        public String ResultMU { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
