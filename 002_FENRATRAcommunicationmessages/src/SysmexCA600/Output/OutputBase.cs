using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    /// <summary>
    /// Common record fields shared by every output of this device.
    /// </summary>
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }
        public MessageState State { get; set; }

        /// <summary>
        /// Method for converting the object from its base.
        /// </summary>
        /// <param name="other">The other object to use.</param>
        public void FromBase(IOutput other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
}
