using System;

namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class Result : OutputBase
    {
        public Result() : base()
        {
        }

        /// <summary>
        /// Copies the shared fields. The test code and value must be set by the parser.
        /// </summary>
        public Result(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// The processor passes this and ResultValue on as the test ID and result.
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
