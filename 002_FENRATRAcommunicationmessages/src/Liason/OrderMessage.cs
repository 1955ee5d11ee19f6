/*
 * Builds and parses order ("O") records. The constructor writes the order number and reception id
 * into fields 1 and 2. TryParse reads those same positions back into OrderNo and PatientId, after
 * the base parse confirms the record letter is "O". A null base result, a wrong letter or a short
 * line all end in null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage()
            : base()
        { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other)
            : base(other)
        { }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
            : base()
        {
            // With Sequence 3, orderNo 1, receptionId "A1" and TestId "X" this gives
            // "3O|1|A1||^^^X^|N".
            this.Message = string.Format("{0}O|{1}|{2}||^^^{3}^|N",
                                        Sequence,
                                        orderNo,
                                        receptionId,
                                        TestId
                                        );
        }

        public override Order TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Order output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "O"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                var sampleNo = parts[1];
                int test;

                // A non-numeric or empty order field leaves OrderNo at its default instead of
                // failing the record.
                if (!string.IsNullOrEmpty(sampleNo) && int.TryParse(sampleNo, out test))
                {
                    output.OrderNo = test;
                }

                // Field 2 is taken as it is, empty or not; a line with fewer than three fields
                // throws and yields null.
                output.PatientId = (string)parts[2];

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
