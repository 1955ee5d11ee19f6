/*
 * Parsed result message holding a patient id and one item per observation line. Items starts empty
 * and PatientId starts as "0", so a message lacking those segments still has non-null values. Each
 * constructor sets the type to FullResult.
 */
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.WondFo.Output
{
    public class Result : OutputBase
    {
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        public string PatientId { get; set; } = "0";

        public Result()
        {
            MessageType = FENRATRA.communication.MessageType.FullResult;
        }

        /// <summary>
        /// Takes only the control id from the other output.
        /// </summary>
        public Result(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = FENRATRA.communication.MessageType.FullResult;
        }

        public Result(string messageControlId)
        {
            MessageType = FENRATRA.communication.MessageType.FullResult;
            MessageControlId = messageControlId;
        }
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
        public DateTime ResultCompleted { get; set; }
    }
}
