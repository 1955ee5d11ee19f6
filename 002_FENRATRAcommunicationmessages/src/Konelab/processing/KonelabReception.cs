/*
 * Reception type. The patient-ID constructor seeds ManualOutputs with a header carrying the \^&
 * delimiters and a query for that patient. The attributes-only constructor adds nothing to
 * ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Konelab.Output;
using System.Collections.Generic;


namespace FENRATRA.communication.messages.Konelab.processing
{
    internal class KonelabReception : ReceptionBase
    {
        public KonelabReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public KonelabReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
            ManualOutputs = new List<IOutput>
            {
                new Header
                {
                    Delimiters = "\\^&"
                },
                new Query
                {
                    PatientId = patientId
                }
            };
        }
    }
}
