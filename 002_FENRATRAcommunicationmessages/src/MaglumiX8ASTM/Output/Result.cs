/*
 * Parsed result: a list of items and a patient id, with MessageType set to FullResult by every
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MaglumiX8ASTM.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
            MessageType = MessageType.FullResult;
        }

        public Result(OutputBase other)
        {
            MessageType = MessageType.FullResult;
        }

        public Result(int messageControlId)
        {
            MessageType = MessageType.FullResult;
        }

        /// <summary>
        /// Starts as an empty list, so a freshly built Result has non-null Items.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        /// <summary>
        /// Stays "0" when ResultMessage finds no O record.
        /// </summary>
        public string PatientId { get; set; } = "0";
    }

    /// <summary>
    /// Plain property bag; ResultMessage fills only test code, value and unit, leaving the rest at
    /// their defaults.
    /// </summary>
    public class ResultItem
    {
        public ResultItem() { }
        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
