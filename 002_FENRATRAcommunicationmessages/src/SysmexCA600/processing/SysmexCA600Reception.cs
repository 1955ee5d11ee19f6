/*
 * Reception that forwards its attributes, and optionally a patient ID, to ReceptionBase and adds
 * no behaviour of its own.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.SysmexCA600.processing
{
    internal class SysmexCA600Reception : ReceptionBase
    {
        public SysmexCA600Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public SysmexCA600Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
