/*
 * Output of a parsed HL7 result message: a list of result items plus a patient id. Each
 * constructor sets MessageType to FullResult. Items starts empty and PatientId starts as "0".
 */
using System;
using System.Collections.Generic;
using FENRATRA.common;

namespace FENRATRA.communication.messages.AbbottArhitectHL7.Output
{
    public class Result : OutputBase
    {
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        public string PatientId { get; set; } = "0";
        public Result() : base()
        {
            MessageType = MessageType.FullResult;
        }
        public Result(OutputBase other) : base()
        {
            // Copies only MessageControlId from the other output.
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullResult;
        }
        public Result(string messageControlId) : base()
        {
            MessageType = MessageType.FullResult;
            MessageControlId = messageControlId;
        }

    }

    /// <summary>
    /// Plain holder for one result's fields. All are raw strings except ResultCompleted, which
    /// stays DateTime.MinValue until set.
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
        public DateTime ResultCompleted { get; set; }
    }
}
