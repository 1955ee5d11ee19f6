/*
 * Base output record that holds a MessageState to meet IOutput; FromBase leaves this object
 * unchanged.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Mythic22.Output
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
