/*
 * Holds a parsed result record. ResultMessage fills the code, both values and the units, and
 * stamps ResultCompleted with the local time of parsing.
 */
using System;

namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class Result : OutputBase
    {
        public Result() : base()
        {
        }

        public Result(OutputBase other) : this()
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultQualiValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
