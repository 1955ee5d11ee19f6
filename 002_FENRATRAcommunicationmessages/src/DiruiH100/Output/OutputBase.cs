/*
 * Common base for this text device's outputs: it holds a MessageState, and its FromBase copies
 * nothing.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.DiruiH100.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }

    }
    
}
