/*
 * Builds and parses order ("O") records for this instrument. The constructor places the order
 * number, reception id, test id and probe type into fixed pipe positions. TryParse confirms the
 * letter "O" and takes the patient reference from field 2, where the constructor also puts the
 * reception id. It keeps only the part before the first '^' and drops hyphens.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.LifotronicH8.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LifotronicH8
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
            // With Sequence 2, orderNo 1, receptionId "A1", TestId "X" and probeType "S" this
            // gives "2O|1|A1||^^^X^|R||||||A||||S|||||||||1|Q\O"; the doubled backslash is one
            // character in the output.
            this.Message = string.Format("{0}O|{4}|{1}||^^^{2}^|R||||||A||||{3}|||||||||1|Q\\O",
                                        Sequence,
                                        receptionId,
                                        TestId,
                                        probeType,
                                        orderNo);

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

                string patientReference = parts[2];

                if (!string.IsNullOrEmpty(patientReference))
                {
                    // "12-34^x" becomes "1234". An empty field leaves PatientId unset, and a line
                    // with fewer than three fields returns null.
                    output.PatientId = patientReference.Split('^')[0].Replace("-", "");
                }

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
