/*
 * HL7 reception type that only passes its patient id and message attributes through to
 * ReceptionBase; the processor supplies attributes with its own labels.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7.processing
{
    public class MaglumiXseriesHL7Reception : ReceptionBase
    {
        public MaglumiXseriesHL7Reception(MessageAttributes attributes) : base(attributes) { }

        public MaglumiXseriesHL7Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes) { }

    }
}
