/*
 * Reception type for this device; both constructors only forward to ReceptionBase, one adding a
 * patient id, so all reception behaviour is inherited.
 */
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.UritCa331;

namespace FENRATRA.communication.messages.UritCa331.processing
{
    class UritCa311Reception : ReceptionBase
    {
        public UritCa311Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public UritCa311Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
