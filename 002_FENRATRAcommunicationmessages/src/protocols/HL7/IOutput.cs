/*
 * HL7 output contract: a settable message control id, a MessageType, and FromBase taking another
 * HL7 output.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.protocols.HL7
{
    public interface IOutput
    {
        string MessageControlId { get; set; }// Message Control ID
        MessageType MessageType { get; set; }
        void FromBase(IOutput other);
    }
}
