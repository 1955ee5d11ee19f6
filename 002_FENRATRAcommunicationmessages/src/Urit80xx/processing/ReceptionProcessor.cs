using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.Urit80xx.processing
{
    /// <summary>
    /// The Urit80xx sends the Urit51xx results and gets the same acknowledgement, so only the
    /// reception differs.
    /// </summary>
    public class ReceptionProcessor : Urit51xx.processing.ReceptionProcessor, IReceptionProcessor
    {
        public new IReceptionBase GetNewReception() => new Urit80xxReception(new MessageAttributes());

        public new IReceptionBase GetNewReception(string patientId) => new Urit80xxReception(patientId, new MessageAttributes());
    }
}
