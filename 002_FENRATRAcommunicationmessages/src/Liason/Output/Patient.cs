/*
 * Patient record with id, name, birth date, category and sex. The copying constructor, like
 * FromBase, copies only the sequence and record type id, so the patient fields stay at their
 * defaults until they are set.
 */
using System;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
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
        public DateTime DateOfBirth { get; set; }
        public string Category { get; set; }
        public string PatientSex { get; set; }
    }
}
