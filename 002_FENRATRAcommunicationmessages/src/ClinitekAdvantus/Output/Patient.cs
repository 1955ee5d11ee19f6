/*
 * Patient record output; the processor files each result under the PatientId, not the Id, of the
 * nearest preceding Patient.
 */
namespace FENRATRA.communication.messages.ClinitekAdvantus.Output
{
    public class Patient : OutputBase
    {
        public Patient() { }

        public Patient(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public string Id { get; set; }
        public string PatientId { get; set; }
    }
}
