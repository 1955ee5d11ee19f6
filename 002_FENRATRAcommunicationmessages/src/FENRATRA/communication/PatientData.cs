/*
 * Holds a patient's reception id and demographics as loaded from the database. Index starts at 1
 * unless it is set.
 */
using System;

namespace FENRATRA.communication
{
    public class PatientData
    {
        public string ReceptionID { get; set; }
        public int Index { get; set; } = 1;
        public string PatientFullName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public DateTime BirthDate { get; set; }
        public string PatientSex { get; set; }
        public int PatientAge { get; set; }
    }
}
