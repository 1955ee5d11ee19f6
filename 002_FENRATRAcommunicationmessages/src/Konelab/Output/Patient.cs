/*
 * Patient record values for the Konelab link: ID, name, birth date, category and sex. Copying from
 * another output keeps only its sequence and record type, so DateOfBirth starts at DateTime's
 * default.
 */
using System;

namespace FENRATRA.communication.messages.Konelab.Output
{
    public class Patient:OutputBase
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
