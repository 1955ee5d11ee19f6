/*
 * Base for parsed report parts; State comes from IOutput and FromBase copies nothing.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Urometer720.Output
{
    public class OutputBase : IOutput
    {
        // IOutput Members
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }
    }
}
