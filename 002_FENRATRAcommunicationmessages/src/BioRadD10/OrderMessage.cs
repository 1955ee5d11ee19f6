/*
 * Builds outgoing order records and parses incoming ones. TryParse relies on the base parser for
 * sequence and type, then reads the order number and patient id from fixed pipe fields, and
 * returns null on any failure.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage() { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // The reception id goes in field 2, the test id after three carets in field 4 and R in
            // field 5; e.g. reception 42, sequence 2 and test T begin 2O|1|42||^^^T|R.
            Message = $"{Sequence}O|{orderNo}|{receptionId}||^^^{TestId}|R||||||||||||||||||||O";
        }

        public override Order TryParse()
        {
            try
            {
                string[] parts = this.Message.Split('|');
                Order baseMessage = base.TryParse();
                // Rejects any prefix other than O; the catch converts the exception to a null
                // result.
                if (baseMessage == null || baseMessage.RecordTypeId != "O") throw new ArgumentException($"RecordTypeId not matching interpreter!");

                string orderPart = parts[1];
                // A blank or non-numeric order field keeps the default OrderNo of 1 set on Order.
                if (!string.IsNullOrEmpty(orderPart) && int.TryParse(orderPart, out int orderNo))
                {
                    baseMessage.OrderNo = orderNo;
                }
                // Field 2 is taken verbatim as the patient id; a line with fewer than three fields
                // throws and returns null.
                baseMessage.PatientId = parts[2];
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
