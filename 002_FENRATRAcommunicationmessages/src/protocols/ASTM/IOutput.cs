/*
 * ASTM output contract: a settable sequence number, a record type id, and FromBase taking another
 * ASTM output.
 */
using FENRATRA.common;
using FENRATRA.communication.adapters;

namespace FENRATRA.communication.messages.protocols.ASTM
{
    public interface IOutput
    {
        int Sequence { get; set; }
        string RecordTypeId { get; set; }
        void FromBase(IOutput other);
    }
}
