/*
 * Common fields for the HL7 output objects. FromBase copies MessageControlId alone, so Sequence,
 * RecordTypeId and MessageType stay as the receiving object's constructor set them.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class OutputBase : IOutput
    {

        public OutputBase() { }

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
