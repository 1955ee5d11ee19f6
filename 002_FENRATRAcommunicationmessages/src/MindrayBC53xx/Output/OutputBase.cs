/*
 * Data holders that this analyzer's parsers fill: OutputBase carries the control id and message
 * type, Acknowledge and Result set their own type in every constructor, and ResultItem is one
 * observation.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MindrayBC53xx.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = MessageType.HL7ACK;
        }

        /// <summary>
        /// Copies only the control id from other and always sets HL7ACK.
        /// </summary>
        public Acknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId)
        {
            MessageType = MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }
    }

    public class OutputBase : IOutput
    {
        public OutputBase() { }

        /// <summary>
        /// Sets only MessageControlId; every other member keeps the value from the target's
        /// constructor.
        /// </summary>
        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        public int Sequence { get; set; }
        public char RecordTypeId { get; set; }
        public string MessageControlId { get; set; }
        public MessageType MessageType { get; set; }
    }

    public class Result : OutputBase
    {
        /// <summary>
        /// Created up front, so Add never meets a null list.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        /// <summary>
        /// Kept as "0" if the parsed message contains no OBR segment.
        /// </summary>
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

    public class ResultItem
    {
        public ResultItem() { }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        public string ReferenceLow { get; set; }
        public string ReferenceHigh { get; set; }
        public string AbnormalFlags { get; set; }
        public System.DateTime ResultCompleted { get; set; }
    }
}
