/*
 * Reception type for this instrument that adds no behaviour of its own. Both constructors pass the
 * attributes, and optionally a patient id, straight to the HL7 ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.LabUMatHL7.processing
{
    public class LabUMatHL7Reception : communication.messages.protocols.HL7.ReceptionBase
    {
        public LabUMatHL7Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public LabUMatHL7Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
