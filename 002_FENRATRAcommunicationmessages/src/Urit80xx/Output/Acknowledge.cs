namespace FENRATRA.communication.messages.Urit80xx.Output
{
    /// <summary>
    /// The Urit80xx acknowledgement has the Urit51xx shape.
    /// </summary>
    public class Acknowledge : Urit51xx.Output.Acknowledge
    {
        public Acknowledge()
        {
        }

        public Acknowledge(string messageControlId) : base(messageControlId)
        {
        }
    }
}
