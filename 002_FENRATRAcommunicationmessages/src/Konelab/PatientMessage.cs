/*
 * Builds and parses patient (P) records. The PatientData constructor formats reception ID,
 * truncated names, birth date and sex into one line. TryParse reads ID, name and sex back from the
 * same field positions and returns null on any failure.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.Konelab.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.Konelab
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage()
        {
        }

        public PatientMessage(string rawMessage) : base(rawMessage)
        {
        }

        public PatientMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public PatientMessage(PatientData patient, int sequence)
        {
            var patientNamePart = patient.PatientFirstName.Truncate(12);
            var patientSurnamePart = patient.PatientLastName.Truncate(12);
            // The year is padded to four digits and month and day to two each, so month 3 becomes
            // 03.
            var patientBirthDate = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00");
            // Any sex value other than exactly M or F is written as an empty field.
            var patientGender = "";
            if (patient.PatientSex == "M") {
                patientGender = "M";
            }
            if (patient.PatientSex == "F") {
                patientGender = "F";
            }


            // Reception ID lands in field 2, first^last in field 5, birth date in field 7 and sex
            // in field 8.
            Message = String.Format("{0}P|1|{1}|||{2}^{3}||{4}|{5}|||||||||||||||||||||||||",
                sequence, patient.ReceptionID, patientNamePart, patientSurnamePart, patientBirthDate, patientGender);

        }

        public override Patient TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var patient = base.TryParse();

                if (patient == null || patient.RecordTypeId != "P")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                patient.Id = parts[2];
                // Name keeps the whole first^last text; a record with fewer than nine fields
                // throws and returns null.
                patient.Name = parts[5];
                patient.PatientSex = parts[8];

                return patient;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
