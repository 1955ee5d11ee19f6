/*
 * Parses patient (P) records into Patient outputs and keeps only the ID from field 2. The base
 * TryParse supplies sequence and type. A non-P record or any exception is printed and turns into
 * null.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM.Output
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
            // This constructor sets no text, so TryParse on such an instance throws at Split and
            // returns null.
            Message = null;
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
