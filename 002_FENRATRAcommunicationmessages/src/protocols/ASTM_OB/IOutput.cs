/*
 * ASTM_OB output contract: a settable MessageType, a read-only RecordTypeId, and FromBase taking
 * another ASTM_OB output.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.ASTM_OB;

namespace FENRATRA.communication.messages.protocols.ASTM_OB
{
    public interface IOutput
    {
        MessageType MessageType { get; set; }
        string RecordTypeId { get;}
        void FromBase(IOutput other);
    }
}
