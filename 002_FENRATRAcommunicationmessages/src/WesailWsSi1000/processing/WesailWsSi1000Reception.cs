/*
 * HL7 reception that adds nothing of its own; both constructors pass the attributes, and
 * optionally a patient id, straight to the base.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.WesailWsSi1000.processing
{
    public class WesailWsSi1000Reception : ReceptionBase
    {
        public WesailWsSi1000Reception(MessageAttributes attributes)
            : base(attributes)
        {
        }

        public WesailWsSi1000Reception(string patientId, MessageAttributes attributes)
            : base(patientId, attributes)
        {
        }
    }
}
