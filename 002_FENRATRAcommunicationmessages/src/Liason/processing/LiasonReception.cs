/*
 * Reception for this protocol. The patient-id constructor seeds ManualOutputs with a header
 * carrying a delimiter string and a query for that patient, ready to be sent.
 */
using System.Collections.Generic;
using System.Resources;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Liason;
using FENRATRA.common;

namespace FENRATRA.communication.messages.Liason.processing
{
    class LiasonReception : ReceptionBase
    {
        public LiasonReception(MessageAttributes attributes) : base(attributes) { }

        public LiasonReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
            // Header only sets Delimiters and Query only sets PatientId; every other field keeps
            // its default.
            ManualOutputs = new List<IOutput> {
                new Header{
                    Delimiters = @"\^&"
                }
                ,new Query
                {
                    PatientId = patientId
                }
            };
        }
    }
}
