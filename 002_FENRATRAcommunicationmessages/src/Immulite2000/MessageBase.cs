/*
 * Shared base for Immulite2000 records. The constructors keep only the record body of a framed
 * text in Message. TryParse reads the two-character prefix, such as "3R", into a fresh T. The
 * record-specific classes call this TryParse first, check the record letter it found, and then
 * read their own fields from the same text.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Immulite2000.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Immulite2000
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : OutputBase, IOutput, new()
    {
        public new const string DateFormatPattern = "yyyyMMddHHmmss";
        public const char fieldDelimiter = '|';

        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six; e.g. a 20-character frame keeps the
            // characters at index 1 to 13. A frame of seven characters or fewer leaves Message
            // unassigned here.
            if (rawMessage.Length > 7)
            {
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        /// <summary>
        ///     For backwards compatibility.
        /// </summary>
        /// <param name="row"></param>
        internal MessageBase(SerialCommunicationRow row)
        {
            if (row.Message.Length > 3) // strip <STX> and <CR><ETX>
            {
                Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }

        public override T TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                IOutput output = new OutputBase();
                string index = parts[0];
                // An index that does not match leaves Sequence at 0 and RecordTypeId null, and a T
                // is still returned.
                if (index.Length == 2 && System.Text.RegularExpressions.Regex.IsMatch(index, @"\d[H,L,P,O,R,C,Q]"))
                {
                    output.Sequence = Convert.ToInt32(index[0].ToString());
                    // E.g. "8R" throws here, and the catch turns that into null.
                    if (output.Sequence > 7)
                    {
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    }

                   output.RecordTypeId = index[1].ToString();
                }

                T result = new T();
                result.FromBase(output);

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
