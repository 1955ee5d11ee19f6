/*
 * A thin reception type that passes its attributes, and optionally a patient id, straight to
 * ReceptionBase without adding behaviour.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ClinitekAdvantus.processing
{
    class ClinitekAdvantusReception : ReceptionBase
    {
        public ClinitekAdvantusReception(MessageAttributes attributes) : base(attributes)
        { }

        public ClinitekAdvantusReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        { }
    }
}
