/*
 * Common base for HL7 outputs. FromBase copies only MessageControlId and leaves Sequence,
 * RecordTypeId and MessageType as they were. RecordTypeId is a char here, unlike in the ASTM
 * records.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.LabUMatHL7.Output
{
    public class OutputBase : IOutput
    {
        public OutputBase()
        {
            
        }

        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        #region Implementation of IOutput

        public int Sequence { get; set; }

        public char RecordTypeId { get; set; }

        public string MessageControlId { get; set; }

        public MessageType MessageType { get; set; }

        #endregion
    }
}
