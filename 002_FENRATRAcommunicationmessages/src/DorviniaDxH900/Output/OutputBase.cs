/*
 * Shared record fields for the DxH900 outputs. FromBase copies Sequence and RecordTypeId from any
 * IOutput and leaves this object's State untouched.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }

        public string RecordTypeId { get; set; }

        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
}
