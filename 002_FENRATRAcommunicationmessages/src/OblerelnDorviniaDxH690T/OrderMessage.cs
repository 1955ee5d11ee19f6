/*
 * Formats outgoing ASTM order records for the reply to a host query. It also parses inbound order
 * records for their patient identifier, after MessageBase has read the sequence and type.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T
{
    public class OrderMessage : MessageBase<Order>
    {
        /// <summary>
        /// This pattern uses the 24-hour clock, as MessageBase does.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public OrderMessage() { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // Sequence 4, reception ID "R1" and test "CD" give
            // "4O|1|R1||!!!CD|R|<now>|<now>||||A||||Whole blood||||||||||F", with the reception ID
            // at index 2.
            Message = string.Format("{0}O|1|{1}||!!!{2}|R|{3}|{4}||||A||||Whole blood||||||||||F", Sequence, receptionId, TestId, DateTime.Now.ToString(DateFormatPattern), DateTime.Now.ToString(DateFormatPattern));
        }

        public override Order TryParse()
        {
            try
            {
                var c = Message.Split(new char[] { '|' });

                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "O")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                // Index 2 is where records built by the constructor above carry the reception ID.
                result.PatientId = c[2];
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
