/*
 * Reception for this instrument that can be started for a given patient. The patient-id
 * constructor preloads a Header and a Query into ManualOutputs. ReceptionProcessor.Process starts
 * from that list, so such a reception is answered with a query cycle.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.BioRadD10.processing
{
    internal class BioRadD10Reception : ReceptionBase
    {
        public BioRadD10Reception(MessageAttributes attributes)
            : base(attributes)
        {
        }
        public BioRadD10Reception(string patientId, MessageAttributes attributes)
            : base(patientId, attributes)
        {
            ManualOutputs = new List<IOutput>
                {
                    new Header
                    {
                        // Preset because the host header built in the processor copies its
                        // delimiters from the first Header in the outputs, which is this one.
                        Delimiters = "\\^&",
                    },
                    new Query
                    {
                        PatientId = patientId
                    }
                };
        }
    }
}
