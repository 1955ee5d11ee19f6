/*
 * Common base for this instrument's outputs, holding only a message state. FromBase copies
 * nothing, so objects built from another output start with default values.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Laura.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }
    }
}
