/*
 * Patient record data. PatientMessage.TryParse sets only Id, from field 3; the rest stay null or
 * DateTime.MinValue, and the copy constructor takes only Sequence and RecordTypeId.
 */
using System;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class Patient : OutputBase
    {
        public Patient() : base()
        {
        }

        public Patient(OutputBase other) : base()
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
