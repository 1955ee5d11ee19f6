/*
 * Builds order (O) query records and parses incoming order records to recover the patient id.
 */
using FENRATRA.communication.messages.SysmexXSseriesASTM.Output;
using System;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage()
        {
            
        }


        public OrderMessage(string rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // The reception id goes into field 2, the test into field 4 as ^^^test^, and the
            // probe-type code into field 15.
            Message = $"{Sequence}O|{orderNo}|{receptionId}||^^^{TestId}^|R||||||A||||{probeType}|||||||||1|Q\\O";
        }

        public override Order TryParse()
        {
            try
            {
                string[] messageParts = Message.Split('|');
                Order orderBase = base.TryParse();

                if (orderBase == null || orderBase.RecordTypeId != "O")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Field 3 is split on '^', and its third component with spaces removed becomes
                // PatientId; "^^ 123 45^B" gives "12345". Fewer than three components throws, so
                // the parse returns null. An empty field leaves PatientId unassigned.
                string hanaToken = messageParts[3];

                if (!string.IsNullOrEmpty(hanaToken))
                {
                    string[] values = hanaToken.Split('^');
                    orderBase.PatientId = values[2].Replace(" ", "");                    
                }

                return orderBase;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
