/*
 * Common base of the DorviniaDxH900 record messages. The constructors cut framing characters from
 * raw text into Message. TryParse reads the leading sequence digit and record letter into a new T,
 * which the record-specific subclasses then extend.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class MessageBase<T> : GenericMessageBase<T> where T : Output.OutputBase, protocols.ASTM.IOutput, new()
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";
        public MessageBase()
        { }

        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six, so a ten-character string keeps
            // characters 1 to 3; seven characters or fewer leave Message null.
            if (rawMessage.Length > 7)
            {
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }

        public MessageBase(MessageBase<Output.OutputBase> other)
        {
            Message = other.Message;
        }
        internal MessageBase(SerialCommunicationRow row)
        {
            // Drops the first character and the last two, so five characters keep the middle two;
            // three or fewer leave Message null.
            if (row.Message.Length > 3)
            {
                Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }

        public override T TryParse()
        {
            try
            {
                string[] tokens = Message.Split('|');
                protocols.ASTM.IOutput output = new Output.OutputBase();
                string s0 = tokens[0];
                // Token 0 must be exactly a digit followed by a record letter. For example, 3R
                // gives Sequence 3 and type R. Otherwise both keep their defaults and an empty T
                // is still returned. Digits 8 and 9 throw, giving null.
                if (s0.Length == 2 && Regex.IsMatch(s0, @"\d[H,L,M,P,O,R]"))
                {
                    output.Sequence = Convert.ToInt32(s0[0].ToString());
                    if (output.Sequence > 7)
                    {
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    }
                    output.RecordTypeId = s0[1].ToString();
                }
                T tmp = new T();
                tmp.FromBase(output);
                return tmp;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }

    }
}
