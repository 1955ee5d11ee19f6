/*
 * Reception type for this HL7 device. It forwards both constructor forms to the HL7 ReceptionBase
 * and adds no behaviour of its own.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MNChip.processing
{
    public class MNChipReception : protocols.HL7.ReceptionBase
    {
        #region Constructors
        public MNChipReception(MessageAttributes attributes) : base(attributes)
        { }

        public MNChipReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        { }
        #endregion
    }
}
