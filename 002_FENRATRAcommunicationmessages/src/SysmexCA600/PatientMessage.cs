/*
 * Parses patient records: after the base check confirms a P record, the third pipe field becomes
 * the patient ID, e.g. "1P|1|PID123" gives Id "PID123". A wrong record type, too few fields or any
 * other exception makes TryParse return null.
 */
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.SysmexCA600
{
    public class PatientMessage : MessageBase<Output.Patient>
    {
        public PatientMessage() : base() { }
        public PatientMessage(string rawMessage) : base(rawMessage) { }
        public PatientMessage(PatientData patient, int sequence)
        {
            Message = null;
        }

        public override Output.Patient TryParse()
        {
            try
            {
                var chunks = Message.Split('|');

                Output.Patient result = base.TryParse();

                if (result == null || result.RecordTypeId != "P")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                result.Id = chunks[2];
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
