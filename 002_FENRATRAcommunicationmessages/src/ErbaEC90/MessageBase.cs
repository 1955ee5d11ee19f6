/*
 * Generic base for the record classes. The constructors strip framing characters from the raw text
 * and keep the record in Message. TryParse reads the leading sequence digit and record type into a
 * new T. Derived messages call base.TryParse first and then read their own fields from the same
 * Message, splitting fields on '|' and components on '^'.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.ErbaEC90
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public const char fieldDelimiter = '|';
        public const char componentDelimiter = '^';
        public MessageBase() { }

        public MessageBase(string rawMessage)
        {
            if (rawMessage.Length > 7)
            {
                // Drops the first character and the last six, so a 10-character raw string keeps
                // characters 1 to 3. Strings of seven characters or fewer leave Message unset, and
                // a later TryParse then fails and returns null.
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }
        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            // Works like the string constructor, but drops only the first and the last two
            // characters and needs more than three characters.
            if (row.Message.Length > 3)
            {
                Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }

        public override T TryParse()
        {
            try
            {
                string[] parts = Message.Split(fieldDelimiter);
                IOutput b = new OutputBase();
                string head = parts[0];
                // The head is a frame digit and the record type, which is one letter or, for
                // OBR and OBX, three ("3OBR").
                if (head.Length <= 4 && Regex.IsMatch(head, @"\d[H,L,P,OBR,OBX,C,Q]"))
                {
                    // head[0] must itself be a digit, or the conversion throws and TryParse
                    // returns null. Digits 8 and 9 are rejected the same way, while 0 is accepted.
                    b.Sequence = Convert.ToInt32(head[0].ToString());
                    if (b.Sequence > 7)
                    {
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    }
                    b.RecordTypeId = head.Substring(1);
                }

                // When the head doesn't match, b keeps its defaults and a T is still returned, so
                // callers check RecordTypeId and not just for null.
                T o = new T();
                o.FromBase(b);

                return o;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
