/*
 * A reception for this device that adds nothing to ReceptionBase; both constructors hand their
 * arguments straight to it.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.RaytoRAC050.processing
{
    public class RaytoRAC050Reception : ReceptionBase
    {
        public RaytoRAC050Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public RaytoRAC050Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
