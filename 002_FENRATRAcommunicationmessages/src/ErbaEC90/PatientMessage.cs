/*
 * Builds and parses ErbaEC90 patient "P" records split on '|'. The building constructor places the
 * reception id at field 2 and first^last name at field 5, the same positions TryParse reads back.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using FENRATRA.common;

namespace FENRATRA.communication.messages.ErbaEC90
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() : base() { }

        public PatientMessage(string rawMessage) : base(rawMessage) { }

        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }

        /// <summary>
        /// Birth date becomes yyyyMMdd, so 7 March 1985 gives "19850307". Only "M" or "F" is
        /// written as sex; any other value leaves the field empty.
        /// </summary>
        public PatientMessage(PatientData patient, int sequence)
        {
            var paciName = patient.PatientFirstName.Truncate(12);
            var paciSurname = patient.PatientLastName.Truncate(12);
            string paciBirthdate = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00");
            string paciSex = "";
            if(patient.PatientSex == "M")
            {
                paciSex = "M";
            }
            if(patient.PatientSex == "F")
            {
                paciSex = "F";
            }

            // The sequence is written directly before "P", so sequence 2 yields "2P|1|..."; fields
            // 3 and 4 are empty, field 7 holds the birth date and field 8 the sex.
            this.Message = string.Format("{0}P|1|{1}|||{2}^{3}||{4}|{5}|||||||||||||||||||||||||", 
                sequence, 
                patient.ReceptionID, 
                paciName, 
                paciSurname, 
                paciBirthdate, 
                paciSex);
        }

            /// <summary>
            /// Any failure, whether a wrong record type, a null base parse or too few fields, is
            /// printed to debug output and returns null rather than throwing.
            /// </summary>
            public override Patient TryParse()
        {
            try
            {
                var parts = this.Message.Split('|');
                Patient patient = base.TryParse();
              
                if (patient == null || patient.RecordTypeId != "P")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                patient.Id = parts[2];
          
                patient.Name = parts[5].Replace("^", " ");
                patient.Category = " ";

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
