/*
 * Parses an order record: after the base class reads sequence and record type, it accepts only
 * record letter O and takes the patient id from field 2.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.ClinitekAdvantus.Output;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage() : base() { }

        public OrderMessage(String rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Order TryParse()
        {
            try
            {
                var split = Message.Split('|');

                Order result = base.TryParse();

                if (result == null || result.RecordTypeId != "O")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                var patientName = split[2];

                if (!string.IsNullOrEmpty(patientName))
                {
                    var splitPatientName = patientName.Split('^');

                    // Only the first ^ component is kept, with every space removed; for example,
                    // "12 34^X" gives "1234". An empty field leaves PatientId unset.
                    result.PatientId = splitPatientName[0].Replace(" ", "");
                }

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
