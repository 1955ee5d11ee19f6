/*
 * MultipleBlockText output contract, consisting only of FromBase taking another such output.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.MultipleBlockText;

namespace FENRATRA.communication.messages.protocols.MultipleBlockText
{
    public interface IOutput
    {
        void FromBase(IOutput other);
    }
}
