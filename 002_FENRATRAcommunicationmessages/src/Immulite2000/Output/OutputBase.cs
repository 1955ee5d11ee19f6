/*
 * Shared base for the record outputs, holding the sequence digit, the record type and the message
 * state.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }

        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
            // Copies only Sequence and RecordTypeId; State is left unchanged.
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

    }
}
