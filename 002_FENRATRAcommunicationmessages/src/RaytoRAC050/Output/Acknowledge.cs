namespace FENRATRA.communication.messages.RaytoRAC050.Output
{
    /// <summary>
    /// Acknowledge output; its type is always HL7ACK.
    /// </summary>
    public class Acknowledge : OutputBase
    {
        public Acknowledge() : this(null)
        {
        }

        public Acknowledge(string messageControlId)
        {
            MessageType = MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }
    }
}
