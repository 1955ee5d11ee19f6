/*
 * Parses order records of DorviniaDxH900 transmissions, taking the patient id from field 2 after
 * MessageBase has confirmed record type O.
 */
using FENRATRA.communication.messages.DorviniaDxH900.Output;
using System;
using System.Diagnostics;
using Order = FENRATRA.communication.messages.DorviniaDxH900.Output.Order;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage()
        { }

        public OrderMessage(string rawMessage) : base(rawMessage)
        { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Order TryParse()
        {
            try
            {
                string[] segments = Message.Split('|');
                Order base_output = base.TryParse();
                if (base_output == null || base_output.RecordTypeId != @"O")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                // Field 2 is split on ! and its first part is used with spaces removed, so 1O|1|
                // 12 34!X gives patient id 1234; an empty field leaves PatientId null.
                string s3 = segments[2];
                if (!string.IsNullOrEmpty(s3))
                {
                    string[] s3_split = s3.Split('!');
                    base_output.PatientId = s3_split[0].Replace(" ","");
                }
                return base_output;
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong record type, is printed to debug output and gives
                // null.
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
