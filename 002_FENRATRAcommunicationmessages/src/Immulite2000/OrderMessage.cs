/*
 * Builds outgoing order records and reads incoming ones for the Immulite2000 link. Parsing reuses
 * the base prefix check, then takes the patient id from field 2 and the test code from the fourth
 * '^' part of field 4.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Immulite2000.Output;

namespace FENRATRA.communication.messages.Immulite2000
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

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // E.g. receptionId "A12", Sequence 3 and TestId "TSH" give "3O|1|A12||^^^TSH|R|...|O".
            // TryParse reads that back as PatientId "A12" and test code "TSH".
            Message = string.Format("{0}O|{1}|{2}||^^^{3}|R|||||||||||||||||||O", Sequence, orderNo, receptionId, TestId);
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
                order.PatientId = parts[2];

                var samplepart = parts[4];
                if (!string.IsNullOrEmpty(samplepart))
                {
                    var sampleparts = samplepart.Split(new char[] {'^'});
                    // A field 4 with fewer than four '^' parts throws here, so TryParse returns
                    // null.
                    order.ManufacturerDefinedTestCode = sampleparts[3];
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
