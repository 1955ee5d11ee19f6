/*
 * Holds a parsed HL7 result message. It has a list of result items that starts empty and a patient
 * id that is "0" until set. Each constructor marks it FullResult.
 */
using System.Collections.Generic;

namespace FENRATRA.communication.messages.LabUMatHL7.Output
{
    public class Result : OutputBase
    {
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        public string PatientId { get; set; } = "0";

        public Result() : base()
        {
            MessageType = MessageType.FullResult;
        }

        public Result(OutputBase other) : this()
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullResult;
        }

        public Result(string messageControlId) : this()
        {
            MessageControlId = messageControlId;
        }
    }
}
