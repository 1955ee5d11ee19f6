/*
 * A thin reception type that passes its attributes, and optionally a patient id, straight to
 * ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303.processing
{
    class CobasC303Reception : ReceptionBase
    {
        public CobasC303Reception(MessageAttributes attributes) : base(attributes)
        { }

        public CobasC303Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        { }
    }
}
