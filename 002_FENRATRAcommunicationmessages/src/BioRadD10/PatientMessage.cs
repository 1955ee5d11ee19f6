/*
 * Composes outgoing patient records from PatientData and supplies a parser that returns an empty
 * Patient, so an incoming patient line contributes only a blank placeholder to the processor's
 * outputs.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.common;
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() { }

        public PatientMessage(string rawMessage) : base(rawMessage) { }

        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }
        public PatientMessage(PatientData patient, int sequence)
        {
            // Each name part is cut to 12 characters by the Truncate extension before the two are
            // joined with a caret.
            string PatientFirstName = patient.PatientFirstName.Truncate(12);
            string PatientLastName = patient.PatientLastName.Truncate(12);
            // Written as yyyyMMdd with zero padding, e.g. year 5, month 3 and day 7 become
            // 00050307.
            string birthDate = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00");
            // Only M or F pass through; any other sex value is written as an empty field.
            string patientSex = "";
            if (patient.PatientSex == "M")
            {
                patientSex = "M";
            }
            if (patient.PatientSex == "F")
            {
                patientSex = "F";
            }

            // The reception id goes in field 2, the caret-joined name in field 5, the birth date
            // in field 7 and the sex in field 8.
            Message = $"{sequence}P|1|{patient.ReceptionID}|||{PatientFirstName}^{PatientLastName}||{birthDate}|{patientSex}|||||||||||||||||||||||||";
        }
        public override Patient TryParse()
        {
            try
            {
                // The Message is not read, so even the sequence and record type from the base
                // parser are left unset.
                Patient baseMessage = new Patient();

                return baseMessage;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
            return null;
        }
    }
}
