/*
 * Parses a patient record that may span several CR-separated lines. The base class reads sequence
 * and record type from the first field, and the record letter must be P. The patient id comes from
 * field 4 of the first line.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.common;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() : base() { }

        public PatientMessage(String rawMessage) : base(rawMessage) { }

        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }

        public PatientMessage(PatientData patient, int sequence)
        {
            Message = null;
        }

        public override Patient TryParse()
        {
            try
            {
                // Clinitek gives patient data on two lines
                var messageLines = Message.Split(new String[] { "\r" }, StringSplitOptions.None);
                // Only the first line's fields are read below; base.TryParse splits the whole
                // text, but it uses only its first field, which lies on that line.
                var splitFirstLine = messageLines[0].Split('|');

                Patient result = base.TryParse();

                if (result == null || result.RecordTypeId != "P")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                // We should have the patien ID in the 'practice-id' field
                result.PatientId = splitFirstLine[4];

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
