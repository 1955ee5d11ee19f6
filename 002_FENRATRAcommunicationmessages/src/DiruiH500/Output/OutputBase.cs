/*
 * Minimal base for DiruiH500 outputs that carries only a message State.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.DiruiH500.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }
    }
}
