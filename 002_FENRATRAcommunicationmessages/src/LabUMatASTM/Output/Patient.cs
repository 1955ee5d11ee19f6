/*
 * Holds a parsed patient record; PatientMessage copies field 2 of the record into Id.
 */
namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class Patient : OutputBase
    {
        public Patient() : base()
        {
        }

        public Patient(OutputBase other) : this()
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string Id { get; set; }
    }
}
