/*
 * Common output fields shared by this protocol's parsed record types.
 */
using FENRATRA.communication.messages.protocols.ASTM_OB;

namespace FENRATRA.communication.messages.MaglumiX8ASTM.Output
{
    public class OutputBase : IOutput
    {
        public MessageType MessageType { get; set; }
        public string RecordTypeId { get; set; }

        /// <summary>
        /// Copies only RecordTypeId; MessageType and State keep their current values.
        /// </summary>
        public void FromBase(IOutput other)
        {
            RecordTypeId = other.RecordTypeId;
        }

        public MessageState State { get; set; }
    }
}
