/*
 * Parsed HL7 result holding one item per OBX segment and the patient id from SPM; every
 * constructor sets MessageType to FullResult.
 */
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
            MessageType = MessageType.FullResult;
        }

        public Result(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullResult;
        }

        public Result(string messageControlId)
        {
            MessageType = MessageType.FullResult;
            MessageControlId = messageControlId;
        }

        /// <summary>
        /// Starts empty, and ResultMessage adds to it without replacing it.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        /// <summary>
        /// Remains "0" when the message has no SPM segment.
        /// </summary>
        public string PatientId { get; set; } = "0";
    }

    /// <summary>
    /// ResultMessage fills only test code, value and unit; the rest keep their defaults.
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
