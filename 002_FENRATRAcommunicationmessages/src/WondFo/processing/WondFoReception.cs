/*
 * HL7 reception with no behavior of its own; each constructor forwards the attributes, and
 * optionally a patient id, to the base.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.WondFo.processing
{
    public class WondFoReception : ReceptionBase
    {
        public WondFoReception(MessageAttributes attributes)
            : base(attributes)
        {
        }

        public WondFoReception(string patientId, MessageAttributes attributes)
            : base(patientId, attributes)
        {
        }
    }
}
