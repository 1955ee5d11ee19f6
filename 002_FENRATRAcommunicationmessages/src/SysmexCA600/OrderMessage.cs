/*
 * Builds outgoing order records and parses incoming ones. Parsing reuses the base sequence and
 * record-type check, rejects anything but an O record, and reads the patient ID from the fourth
 * pipe field; any failure returns null.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.SysmexCA600
{
    public class OrderMessage : MessageBase<Output.Order>
    {
        public OrderMessage() : base() { }
        public OrderMessage(string rawMessage) : base(rawMessage) { }
        public OrderMessage(MessageBase<Output.OutputBase> other) : base(other) { }
        
        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // Example: Sequence 2, receptionId "R1", TestId "T", probeType "S" and orderNo 1 give
            // "2O|1|R1||^^^T^|R||||||A||||S|||||||||1|Q\O".
            Message = string.Format("{0}O|{4}|{1}||^^^{2}^|R||||||A||||{3}|||||||||1|Q\\O", new object[] { Sequence, receptionId, TestId, probeType, orderNo });
        }

        public override Output.Order TryParse()
        {
            try
            {
                var chunks = Message.Split('|');

                Output.Order result = base.TryParse();

                if (result == null || result.RecordTypeId != "O")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                string testId = chunks[3];
                if(!string.IsNullOrEmpty(testId))
                {
                    string[] probeTestIdParams = testId.Split('^');
                    // Takes the third ^ component with spaces removed, e.g. "^^12 34" gives
                    // "1234"; fewer components throw, and the result becomes null.
                    result.PatientId = probeTestIdParams[2].Replace(" ", "");
                }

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
