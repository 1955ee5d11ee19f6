/*
 * Patient record output. The copy constructor takes Sequence and RecordTypeId;
 * PatientMessage.TryParse fills Id from field 2.
 */
namespace FENRATRA.communication.messages.SysmexXSseriesASTM.Output
{
    public class Patient : OutputBase
    {
        public Patient()
        {
        }

        public Patient(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string Id { get; set; }
    }
}
