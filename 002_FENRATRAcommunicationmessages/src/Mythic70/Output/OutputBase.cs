/*
 * Base for this device's text-protocol outputs, holding a MessageState. FromBase copies nothing
 * from the other output.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Mythic70.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }
        #region IOutput

        public void FromBase(IOutput other)
        {
        }
        #endregion IOutput
    }
}
