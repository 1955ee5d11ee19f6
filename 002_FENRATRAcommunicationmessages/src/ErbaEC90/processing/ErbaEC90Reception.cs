/*
 * ErbaEC90 reception. The patient-id overload seeds ManualOutputs with a Header carrying \^&
 * delimiters, and ReceptionProcessor uses that list as its starting outputs.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.ErbaEC90.processing
{
    class ErbaEC90Reception : ReceptionBase
    {
        public ErbaEC90Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public ErbaEC90Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {

            ManualOutputs = new List<IOutput>() {
                new Header(){
                    Delimiters = @"\^&"
                }
            };
        }
    }
}
