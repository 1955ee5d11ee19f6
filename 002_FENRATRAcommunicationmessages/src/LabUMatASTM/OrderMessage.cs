/*
 * Reads order records for this ASTM link. After the base prefix check, the first '^' part of field
 * 2, with all spaces removed, becomes the patient id. Any failure yields null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.LabUMatASTM.Output;

namespace FENRATRA.communication.messages.LabUMatASTM
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage()
        {
        }

        public OrderMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public override Order TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                Order order = base.TryParse();
                if (order == null || order.RecordTypeId != "O")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                var samplepart = parts[2];
                if (!string.IsNullOrEmpty(samplepart))
                {
                    var patientpart = samplepart.Split(new char[] {'^'});
                    // E.g. field 2 "12 345^A" gives PatientId "12345". An empty field 2 leaves
                    // PatientId unset, and a record with fewer than three fields ends in null.
                    order.PatientId = patientpart[0].Replace(" ", ""); // vanjski broj
                }

                return order;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
