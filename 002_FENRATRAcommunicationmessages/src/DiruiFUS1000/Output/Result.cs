/*
 * Parsed result message: the message control ID, the patient ID and one ResultItem per numeric
 * observation that ResultMessage reads. All three constructors mark it FullResult.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.DiruiFUS1000.Output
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

        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        /// <summary>
        /// Stays "0" when the message has no PID segment.
        /// </summary>
        public string PatientId { get; set; } = "0";

    }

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
        /// Not set by the parsing shown, so it holds default(DateTime).
        /// </summary>
        public DateTime ResultCompleted { get; set; }
        public string ResultQuantitativeValue { get; set; }
    }
}
