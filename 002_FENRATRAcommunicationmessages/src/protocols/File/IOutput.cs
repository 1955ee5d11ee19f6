/*
 * File output contract with only FromBase, taking another File output.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.File;

namespace FENRATRA.communication.messages.protocols.File
{
    public interface IOutput
    {
        void FromBase(IOutput other);
    }
}
