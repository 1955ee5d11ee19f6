using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T
{
    /// <summary>
    /// can have different kinds of messages and uses the specific messages to try to parse from the base message
    /// the specific message classes derive from this one
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MessageBase<T> : GenericMessageBase<T> where T : FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output.OutputBase, FENRATRA.communication.messages.protocols.ASTM.IOutput, new()
    {
        /// <summary>
        /// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase() { }

        /// <summary>
        /// Keeps everything after the first character and drops the last six. Input of length 7 or
        /// less leaves Message null. For example, length 20 gives a 13-character body starting at
        /// index 1.
        /// </summary>
        public MessageBase(string rawMessage)
        {
            if (rawMessage.Length > 7)
            {
                Message = rawMessage.Substring(1, rawMessage.Length - 7);//get rid of stx and terminators
            }
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        /// <summary>
        /// This overload drops the first character and the last two. Rows of length 3 or less leave
        /// Message null.
        /// </summary>
        internal MessageBase(SerialCommunicationRow row)
        {
            if (row.Message.Length > 3)
            {
                Message = row.Message.Substring(1, row.Message.Length - 3);//get rid of stx and terminators
            }
        }

        /// <summary>
        /// Reads only the record prefix in field 0: a digit followed by a type letter, such as
        /// "2R". Any other prefix leaves Sequence 0 and RecordTypeId null, which callers treat as
        /// "other type".
        /// </summary>
        public override T TryParse()
        {
            try
            {
                var c = Message.Split(new char[] { '|' });

                IOutput message = new OutputBase();
                var frameTypeId = c[0];//like 2R - 1H  2L and so on
                // The character class also matches ',' in the second position. Only the first
                // character is checked as a digit, and only its value is used.
                if (frameTypeId.Length == 2 && Regex.IsMatch(frameTypeId, @"\d[H,L,P,O,R,Q]"))
                {
                    message.Sequence = Convert.ToInt32(frameTypeId[0].ToString());
                    // Digits 8 and 9 raise an exception, which makes this method return null.
                    if (message.Sequence > 7)
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    message.RecordTypeId = frameTypeId[1].ToString();
                }

                var result = new T();
                result.FromBase(message);
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return default(T);
            }
        }
    }
}
