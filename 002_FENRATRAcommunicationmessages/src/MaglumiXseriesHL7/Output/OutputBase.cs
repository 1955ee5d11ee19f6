/*
 * Fields shared by every parsed HL7 output type.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }

        public char RecordTypeId { get; set; }

        public string MessageControlId { get; set; }

        public MessageType MessageType { get; set; }

        public OutputBase() { }

        /// <summary>
        /// Copies only MessageControlId, so the target's constructor-set MessageType, Sequence and
        /// RecordTypeId stay as they were.
        /// </summary>
        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }
    }
}
