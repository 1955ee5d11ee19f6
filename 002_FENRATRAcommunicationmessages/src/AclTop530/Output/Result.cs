using System;

namespace FENRATRA.communication.messages.AclTop530.Output
{
    /// <summary>
    /// Parsed result record; the copy constructor leaves every field at its default.
    /// </summary>
    public class Result : OutputBase
    {
        public Result()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Result"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public Result(OutputBase other)
        {
        }      

        public bool IsPathologic { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultQuantitativeValue { get; set; }

        public string ResultMU { get; set; }

        /// <summary>
        /// Gets or sets the result completed time and date
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }

    /// <summary>
    /// Raw per-test values as read from the message; the processor turns them into its own result
    /// items.
    /// </summary>
    public class ResultItem
    {
        public ResultItem()
        {
        }

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        /// <summary>
        /// Gets or sets the result completed time and date
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }
}
