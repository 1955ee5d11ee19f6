using System;

namespace FENRATRA.communication.messages.BioRadD10.Output
{
    /// <summary>
    /// The reference limits and flags are kept as raw text, not as numbers.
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
        /// lower reference limit
        /// </summary>
        public string ReferenceLow { get; set; }
        /// <summary>
        /// upper reference limit
        /// </summary>
        public string ReferenceHigh { get; set; }
        /// <summary>
        /// abnormal flags
        /// </summary>
        public string AbnormalFlags { get; set; }
        /// <summary>
        /// completed date
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }
}
