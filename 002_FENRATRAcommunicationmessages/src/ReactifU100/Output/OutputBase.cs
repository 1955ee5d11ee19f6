using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.ReactifU100.Output
{
    /// <summary>
    /// Base for text outputs; has no shared fields to copy.
    /// </summary>
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        /// <summary>
        /// Method for converting the object from its base.
        /// </summary>
        /// <param name="other">The other object to use.</param>
        public void FromBase(IOutput other)
        {
        }
    }
}
