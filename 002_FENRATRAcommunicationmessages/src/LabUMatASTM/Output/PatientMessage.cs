/*
 * Reads patient records for this ASTM link. After the base prefix check it copies field 2 into Id,
 * and any failure yields null.
 */
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.LabUMatASTM.Output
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
            // No text is built from the arguments. With Message null, a later TryParse throws on
            // Split and returns null.
            Message = null;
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

                // A record with fewer than three fields throws here and yields null.
                patient.Id = parts[2];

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
