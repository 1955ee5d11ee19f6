/*
 * Common HL7 output fields. FromBase copies only MessageControlId from the other output and leaves
 * Sequence, RecordTypeId and MessageType untouched.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MNChip.Output
{
    public class OutputBase : protocols.HL7.IOutput
    {
        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        public int Sequence { get; set; }

        public char RecordTypeId { get; set; }

        public string MessageControlId { get; set; }

        public MessageType MessageType { get; set; }
    }
}
