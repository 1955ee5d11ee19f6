namespace FENRATRA.communication.messages.Urit51xx
{
    /// <summary>
    /// ACK^R01 reply that echoes the control id. Its text is the Urit80xx acknowledgement.
    /// </summary>
    public class AcknowledgeMessage : MessageBase<Output.Acknowledge>
    {
        public AcknowledgeMessage(Output.Acknowledge acknowledge)
        {
            Message = new Urit80xx.AcknowledgeMessage(new Urit80xx.Output.Acknowledge(acknowledge.MessageControlId)).Message;
        }
    }
}
