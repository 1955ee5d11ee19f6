/*
 * Reception type for this instrument. The patient-id constructor seeds ManualOutputs with a header
 * using delimiters \^& and a query for that patient. ReceptionProcessor.Process then treats the
 * reception as a query and finds a header for its reply.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.processing
{
    class AbbottArhitectASTMReception : ReceptionBase
    {
        public AbbottArhitectASTMReception(MessageAttributes attributes) : base(attributes) { }
        public AbbottArhitectASTMReception(string patientId, MessageAttributes attributes) : base(patientId, attributes) 
        {
            this.ManualOutputs = new List<IOutput>()
            {
                new Header {Delimiters = @"\^&"},
                new Query {PatientId = patientId}
            };
        }
    }
}
