/*
 * Builds and reads the patient record, tagged P. The constructor takes a PatientData, shortens the
 * names with Truncate(12), formats the birth date as digits and keeps the sex only when it is "M"
 * or "F". TryParse reads field 3, which is where the constructor puts the reception ID.
 */
using FENRATRA.common;
using System;
using System.Linq;

namespace FENRATRA.communication.messages.DiruiCS1200
{
    public class PatientMessage : MessageBase<Output.Patient>
    {
        public PatientMessage()
        {
        }

        public PatientMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public PatientMessage(MessageBase<Output.OutputBase> other)
            : base(other)
        {
        }

        public PatientMessage(PatientData patient, int sequence)
        {

            string patientName = patient.PatientFirstName.Truncate(12);
            string surName = patient.PatientLastName.Truncate(12);
            // Year, month and day are padded to four, two and two digits, so month 3 becomes "03"
            // and the result is always eight digits.
            string birtday = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00");
            string genderInfo = "";
            // Any sex value other than exactly "M" or "F", including lower case or null, leaves
            // the gender field empty.
            if (patient.PatientSex == "M")
            {
                genderInfo = "M";
            }
            if (patient.PatientSex == "F")
            {
                genderInfo = "F";
            }

            // The fields are: 0 sequence plus P, 1 Index, 3 ReceptionID, 5 first^last name, 7
            // birth date and 8 gender.
            Message = string.Format("{0}P|{1}||{2}||{3}^{4}||{5}|{6}",
                sequence,
                patient.Index,
                patient.ReceptionID,
                patientName,
                surName,
                birtday,
                genderInfo);

        }

        public override Output.Patient TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var response = base.TryParse();
                if (response == null || response.RecordTypeId != "P")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // A line with fewer than four fields throws here and gives null.
                response.Id = parts[3];
               
                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
