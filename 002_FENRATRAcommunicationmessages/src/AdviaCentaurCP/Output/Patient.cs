using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
    /// <summary>
    /// Filled from fields 2, 5 and 8 (the sex) only; DateOfBirth and Category are not set by parsing.
    /// </summary>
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
