/*
 * Text output contract with only FromBase, taking another Text output.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.protocols.Text
{
    public interface IOutput
    {
        void FromBase(IOutput other);
    }
}
