using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.Urit80xx.processing
{
    /// <summary>
    /// Reception for the Urit80xx; it frames HL7 as the Urit51xx one does.
    /// </summary>
    public class Urit80xxReception : Urit51xx.processing.Urit51xxReception
    {
        public Urit80xxReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public Urit80xxReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
