using System;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
{
    /// <summary>
    /// ResultCompleted is never set by ResultMessage, so it stays DateTime.MinValue.
    /// </summary>
    public class Result : OutputBase
    {
        public Result() { }

        /// <summary>
        /// OutputBase constructor for base conversion
        /// </summary>
        /// <param name="other"></param>
        public Result(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        /// <summary>
        /// Test id
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }
        /// <summary>
        /// Result
        /// </summary>
        public string ResultValue { get; set; }
        /// <summary>
        /// Result measure unit
        /// </summary>
        public string ResultMU { get; set; }
        /// <summary>
        /// completed date
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }
}
