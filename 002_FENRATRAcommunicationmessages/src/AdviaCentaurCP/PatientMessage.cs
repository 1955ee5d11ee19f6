/*
 * Builds outgoing patient records from PatientData and parses incoming ones. TryParse takes a
 * Patient from the base TryParse, requires RecordTypeId "P" and copies fields 2, 5 and 8 unsplit,
 * so a '^' separated name stays one string.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() { }

        public PatientMessage(string rawMessage) : base(rawMessage) { }

        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }

        /// <summary>
        /// Builds an outgoing patient record; sequence is the frame number the caller has already
        /// reduced modulo 8.
        /// </summary>
        public PatientMessage(PatientData patient, int sequence)
        {
            // lastName takes PatientFirstName and firstName takes PatientLastName, each through
            // Truncate(12), and they are written as lastName^firstName.
            string lastName = patient.PatientFirstName.Truncate(12);
            string firstName = patient.PatientLastName.Truncate(12);
            // Zero-padded yyyyMMdd, so month 3 and day 5 become 03 and 05.
            string gebDatum = $"{patient.BirthDate.Year:0000}{patient.BirthDate.Month:00}{patient.BirthDate.Day:00}";
            // Any sex other than exactly M or F leaves field 8 empty.
            string gender = "";
            if (patient.PatientSex == "M")
            {
                gender = "M";
            }

            if (patient.PatientSex == "F")
            {
                gender = "F";
            }

            // With sequence 2 the line starts 2P|1|, then ReceptionID sits in field 2, the name in
            // field 5, the birth date in field 7 and the sex in field 8, the indexes TryParse
            // reads.
            Message = $"{sequence}P|1|{patient.ReceptionID}|||{lastName}^{firstName}||{gebDatum}|{gender}|||||||||||||||||||||||||";
        }
        public override Patient TryParse()
        {
            try
            {
                var messageSplit = Message.Split('|');
                var patient = base.TryParse();
                if (patient == null || patient.RecordTypeId != "P") throw new ArgumentException("RecordTypeId not matching interpreter!");
                patient.Id = messageSplit[2];
                patient.Name = messageSplit[5];
                patient.PatientSex = messageSplit[8];
                return patient;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
