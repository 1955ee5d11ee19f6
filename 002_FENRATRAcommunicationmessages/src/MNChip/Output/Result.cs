/*
 * Parsed result message. Every constructor sets MessageType to FullResult, Items starts as an
 * empty list ready for Add, and PatientId defaults to "0", which remains when ResultMessage finds
 * no OBR segment.
 */
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MNChip.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
            MessageType = FENRATRA.communication.MessageType.FullResult;
        }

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

        public List<ResultItem> Items { get; set; } = new List<ResultItem>();

        public string PatientId { get; set; } = "0";
    }
}
