/*
 * Builds and parses patient ("P") records. The PatientData constructor shortens both names with
 * the Truncate helper (limit 12), formats the birth date as yyyyMMdd and keeps the sex only when
 * it is exactly "M" or "F". It then lays these fields out in pipe-separated form. TryParse reads
 * back only the field where the reception id was written, once the base parse confirms the letter
 * "P".
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.common;

namespace FENRATRA.communication.messages.Liason
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage()
            : base()
        { }

        public PatientMessage(string rawMessage) : base(rawMessage) { }

        public PatientMessage(MessageBase<OutputBase> other)
            : base(other)
        { }

        public PatientMessage(PatientData patient, int sequence)
            : base()
        {
            string FirstName = patient.PatientFirstName.Truncate(12);
            string LastName = patient.PatientLastName.Truncate(12);
            // Each part is zero-padded, so year 985, month 3, day 7 becomes "09850307".
            string BirthDate = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00");
            // Any sex value other than "M" or "F", including lower case, is written as an empty
            // field.
            string sex = "";

            if (patient.PatientSex == "M") { sex = "M"; }
            if (patient.PatientSex == "F") { sex = "F"; }

            // Resulting field indexes after a '|' split: 1 index, 3 reception id, 5 "first^last",
            // 7 birth date, 8 sex.
            this.Message = string.Format("{0}P|{1}||{2}||{3}^{4}||{5}|{6}",
                sequence,
                patient.Index,
                patient.ReceptionID,
                FirstName,
                LastName,
                BirthDate,
                sex
                );
        }

        public override Patient TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Patient output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "P"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Index 3 is where the constructor puts ReceptionID; a shorter line throws and
                // returns null.
                output.Id = parts[3];

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
