/*
 * Full-result output. All constructors set MessageType to FullResult. Items starts as an empty
 * list and PatientId as "0", and the OutputBase constructor copies only the control id.
 */
using System.Collections.Generic;

namespace FENRATRA.communication.messages.Urit51xx.Output
{
    public class Result : OutputBase
    {
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();

        public string PatientId { get; set; } = "0";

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
    }
}
