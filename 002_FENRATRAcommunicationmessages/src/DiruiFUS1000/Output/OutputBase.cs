/*
 * Common fields for this device's HL7 outputs; MessageBase fills MessageType and MessageControlId
 * on a plain instance and then copies them into the typed output.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.DiruiFUS1000.Output
{
    public class OutputBase : IOutput
    {
        public OutputBase()
        {
        }

        public void FromBase(IOutput other)
        {
            // Only the control ID is copied; MessageType and the other fields keep the values the
            // target already holds.
            MessageControlId = other.MessageControlId;
        }

        public int Sequence { get; set; }

        public char RecordTypeId { get; set; }

        public string MessageControlId { get; set; }

        public MessageType MessageType { get; set; }
    }
}
