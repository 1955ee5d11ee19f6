/*
 * Builds and parses ASTM patient (P) records for this analyser. The building constructor reduces
 * the first and last names to their first word, formats the birth date as yyyyMMdd and writes one
 * P line prefixed with the sequence number. TryParse checks the record type from the base parse
 * and reads the patient id from a fixed field.
 */
using FENRATRA.communication.messages.Yumizen550EBi.Output;
using System;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() : base()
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
            string firstName = patient.PatientFirstName;
            // Only the first word is kept; for example, "Anna Maria" becomes "Anna". A null name
            // throws, and this constructor does not catch it.
            if (firstName.Contains(" "))
                firstName = firstName.Split(' ')[0];

            string lastName = patient.PatientLastName;
            if (lastName.Contains(" "))
                lastName = lastName.Split(' ')[0];

            // For example, 3 February 1975 gives "19750203".
            string dateOfBirth = patient.BirthDate.Year.ToString("0000") +
                patient.BirthDate.Month.ToString("00") +
                patient.BirthDate.Day.ToString("00");

            // No separator sits between the sequence and the record letter, so sequence 2 gives
            // "2P|1||...". Sex is copied as given.
            this.Message = $"{sequence}P|1||{patient.ReceptionID}||{firstName}^{lastName}||{dateOfBirth}|{patient.PatientSex}|||||||||||||||||";
        }

        public override Patient TryParse()
        {
            try
            {
                var temp = this.Message.Split('|');

                var p = base.TryParse();

                // Both a null base result and any other record type go to the catch and return
                // null.
                if (p == null || p.RecordTypeId != "P")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                // This is the third pipe field, counting the combined sequence-and-type field as
                // the first.
                p.Id = temp[2];

                return p;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }


    }
}
