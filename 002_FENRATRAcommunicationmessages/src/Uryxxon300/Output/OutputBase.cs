/*
 * Output base for the text-protocol parser; it holds only a message state, and FromBase copies
 * nothing from the other output.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Uryxxon300.Output
{
    public class OutputBase : FENRATRA.communication.messages.protocols.Text.IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(FENRATRA.communication.messages.protocols.Text.IOutput other)
        {
        }

        public OutputBase()
        {
        }
    }
}
