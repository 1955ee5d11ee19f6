/*
 * Patient record output with ID, name, birth date, category and sex. The copying constructor keeps
 * only Sequence and RecordTypeId, so DateOfBirth stays DateTime.MinValue until set.
 */
using System;

namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public class Patient : OutputBase
    {
        public Patient() { }
        public Patient(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string Category { get; set; }
        public string PatientSex { get; set; }
    }
}
