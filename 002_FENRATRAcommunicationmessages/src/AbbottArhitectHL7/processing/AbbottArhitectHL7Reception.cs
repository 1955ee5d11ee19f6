/*
 * Reception type for this HL7 instrument that adds nothing to ReceptionBase. Its constructors pass
 * the message attributes, and optionally a patient id, straight to the base.
 */
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.AbbottArhitectHL7.processing
{
    public class AbbottArhitectHL7Reception : ReceptionBase
    {
        public AbbottArhitectHL7Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public AbbottArhitectHL7Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
