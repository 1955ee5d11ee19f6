namespace FENRATRA.communication.messages.Urit51xx.Output
{
    /// <summary>
    /// Shared fields for Urit51xx outputs. FromBase copies only the message control id, so
    /// sequence, record type and message type keep their own values.
    /// </summary>
    public class OutputBase : protocols.HL7.IOutput
    {
        public OutputBase()
        {
        }
        #region IOutput
        public void FromBase(protocols.HL7.IOutput other)
        {
            this.MessageControlId = other.MessageControlId;
        }
        #endregion IOutput
        public int Sequence { get; set; }

        public char RecordTypeId { get; set; }

        /// <summary>
        /// This field is a unique message number assigned to the response by the middleware. This number and the Message Controller
        /// ID(MSH.10) number of the original message should be echoed in the Message Acknowledgment (ACK) message when the sending
        /// device receives notice([21.1] of this document).
        /// </summary>
        public string MessageControlId { get; set; }

        public MessageType MessageType { get; set; }
    }
}
