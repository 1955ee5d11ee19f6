/*
 * Output record for a patient line with id, name, birth date, category and sex; the copy
 * constructor takes only Sequence and RecordTypeId from the other record.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200.Output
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
