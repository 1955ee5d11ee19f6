/*
 * Base of the DiagonCoagM output records Patient and Result, holding only their message state.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.DiagonCoagM.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
            
        }
    }
}
