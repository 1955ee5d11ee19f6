/*
 * Output type for patient records; PatientMessage.TryParse returns a fresh instance without
 * reading the line, so the sequence, record type and these fields all stay at their defaults.
 */
namespace FENRATRA.communication.messages.BioRadD10.Output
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
        public string Name { get; set; }
        public System.DateTime DateOfBirth { get; set; }
        public string Category { get; set; }
        public string PatientSex { get; set; }
    }
}
