using FENRATRA.communication.messages.protocols.ASTM;
using System;


namespace FENRATRA.communication.messages.ErbaEC90.Output
{



    /// <summary>
    /// ErbaEC90 patient record. PatientMessage.TryParse fills Id, Name with ^ turned into spaces,
    /// and a single-space Category; DateOfBirth and PatientSex stay unset there.
    /// </summary>
    public class Patient : OutputBase
    {
        public Patient() : base() { }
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
