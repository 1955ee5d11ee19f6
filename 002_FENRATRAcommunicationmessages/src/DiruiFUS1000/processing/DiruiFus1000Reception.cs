/*
 * Reception type for this device; both constructors only pass the optional patient ID and the
 * attributes to ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.DiruiFUS1000.processing
{
    public class DiruiFus1000Reception : ReceptionBase
    {
        public DiruiFus1000Reception(MessageAttributes attributes) : base(attributes)
         {
         }

         public DiruiFus1000Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
         {
         }

    }
}
