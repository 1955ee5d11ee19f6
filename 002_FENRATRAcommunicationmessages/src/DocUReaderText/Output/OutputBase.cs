/*
 * Base for the text protocol's outputs; it holds only a message state, and FromBase copies nothing
 * from the other output.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.DocUReaderText.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }
    }
}
