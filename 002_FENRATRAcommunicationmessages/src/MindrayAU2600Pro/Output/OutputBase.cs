/*
 * Plain data types that this analyzer's parsers fill. OutputBase holds the control id and message
 * type shared by all outputs, Acknowledge and Result fix their MessageType in every constructor,
 * and ResultItem holds one observation.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MindrayAU2600Pro.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = MessageType.HL7ACK;
        }

        /// <summary>
        /// Takes only the control id from other; the type is always HL7ACK, whatever other's type
        /// was.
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
        /// Copies only MessageControlId; MessageType and the other members keep what the target's
        /// constructor set.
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
        /// Initialised here, so parsers can Add items without a null check.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        /// <summary>
        /// Stays "0" when the result message has no OBR segment.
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
