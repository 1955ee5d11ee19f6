/*
 * Reception for this analyser that adds nothing to the HL7 reception base. It only passes the
 * attributes, and optionally a patient id, to the base constructors.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayH1600.processing
{
    public class MindrayH1600Reception : protocols.HL7.ReceptionBase
    {
        public MindrayH1600Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public MindrayH1600Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
