/*
 * Reception type for this instrument. Both constructors only pass their arguments to
 * ReceptionBase, so ManualOutputs stays as the base leaves it; ReceptionProcessor treats a null
 * list as empty.
 */
using System.Resources;
using FENRATRA.communication.messages.LifotronicH8.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.LifotronicH8;
using FENRATRA.common;

namespace FENRATRA.communication.messages.LifotronicH8.processing
{
    class LifotronicH8Reception : ReceptionBase
    {
        public LifotronicH8Reception(MessageAttributes attributes) : base(attributes) { }

        public LifotronicH8Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes) { }

    }
}
