/*
 * Reception type for the AdviaCentaurCP link. The patient-id constructor seeds ManualOutputs with
 * a Header using \^& delimiters and a Query for that patient, so ReceptionProcessor treats such a
 * reception as a query.
 */
using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.AdviaCentaurCP.processing
{
    internal class AdviaCentaurCPReception : ReceptionBase
    {
        public AdviaCentaurCPReception(MessageAttributes attributes) : base(attributes)
        {

        }

        public AdviaCentaurCPReception(string patientId, MessageAttributes attributes) :
            base(patientId, attributes)
        {
            ManualOutputs = new List<IOutput>
            {
                new global::FENRATRA.communication.messages.AdviaCentaurCP.Output.Header{Delimiters = @"\^&"},
                new global::FENRATRA.communication.messages.AdviaCentaurCP.Output.Query{PatientId = patientId}
            };
        }
    }
}
