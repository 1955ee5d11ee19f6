/*
 * Writes patient records from PatientData and reads incoming ones for the Immulite2000 link.
 * Parsing keeps the base sequence and record letter and adds the id, the whole name field and the
 * sex field.
 */
using System;
using System.Diagnostics;
using FENRATRA.common;
using FENRATRA.communication.messages.Immulite2000.Output;

namespace FENRATRA.communication.messages.Immulite2000
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage()
        {
        }

        public PatientMessage(string rawMessage)
            :base(rawMessage)
        {
        }

        public PatientMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public PatientMessage(PatientData patient, int sequence)
        {
            var name = patient.PatientFirstName.Truncate(12);
            var lastname = patient.PatientLastName.Truncate(12);
            // Zero-padded year, month and day; e.g. 7 March 1985 becomes "19850307".
            var birthDate = patient.BirthDate.Year.ToString(@"0000") + patient.BirthDate.Month.ToString(@"00") + patient.BirthDate.Day.ToString(@"00");
            var sex = "";
                            // Only "M" or "F" pass through; any other value writes an empty sex
                            // field.
                            if (patient.PatientSex == "M") { sex = "M"; }
                            if (patient.PatientSex == "F") { sex = "F"; }
                // Field 5 holds first^last, field 7 the birth date and field 8 the sex, while
                // field 2 stays empty. A message built here therefore parses back with an empty
                // Id.
                Message = string.Format("{0}P|1||||{1}^{2}||{3}|{4}|||||", sequence, name, lastname, birthDate, sex);
        }

        public override Patient TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                Patient patient = base.TryParse();
                if (patient == null || patient.RecordTypeId != "P")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                patient.Id = parts[2];
                // Name gets the raw "first^last" text and is not split.
                patient.Name = parts[5];
                patient.PatientSex = parts[8];

                return patient;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
