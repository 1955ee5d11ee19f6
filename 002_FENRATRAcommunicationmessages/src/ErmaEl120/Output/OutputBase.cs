/*
 * Minimal output type for this instrument: it carries only a State, and FromBase copies nothing
 * from the other output.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.ErmaEl120.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
            ;
        }
    }
}
