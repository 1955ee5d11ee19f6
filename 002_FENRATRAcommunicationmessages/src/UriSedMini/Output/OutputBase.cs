/*
 * Base output record that holds a MessageState for IOutput; FromBase copies nothing into this
 * object.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.UriSedMini.Output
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
