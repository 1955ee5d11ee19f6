/*
 * Shared base for the Yumizen550E parsers. Constructors cut a fixed number of leading and trailing
 * characters from a raw line into Message, and TryParse reads only the first '|' field into
 * Sequence and RecordTypeId. Typed subclasses call base.TryParse, reject a non-matching
 * RecordTypeId, then read their own fields.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Yumizen550E.Output;

namespace FENRATRA.communication.messages.Yumizen550E
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {

        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six, so an 11-character line keeps characters
            // 1 to 4; lines of seven characters or fewer leave Message unset.
            if(rawMessage.Length > 7) Message = rawMessage.Substring(1, rawMessage.Length-7);
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            // Copies Message without trimming, so content stripped once by the string constructor
            // can be handed on to a typed parser.
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            // Drops the first character and the last two; rows of three characters or fewer leave
            // Message unset.
            if (row.Message.Length > 3) Message = row.Message.Substring(1, row.Message.Length - 3);
        }

        public override T TryParse()
        {
            try
            {
                var messageParts = Message.Split('|');
                var output = new OutputBase();
                var sequenceAndId = messageParts[0];
                // Needs exactly two characters, a digit then a listed type letter: "3R" gives
                // Sequence 3 and RecordTypeId "R". Otherwise a result still comes back with
                // Sequence 0 and a null RecordTypeId.
                if (sequenceAndId.Length == 2 && Regex.IsMatch(sequenceAndId, @"\d[H,L,P,O,R]"))
                {
                    output.Sequence = Convert.ToInt32(sequenceAndId[0].ToString());
                    // Digits 8 and 9 throw here, and the catch returns null.
                    if (output.Sequence > 7) throw new NotSupportedException("Sequence must be 1 through 7!");
                    output.RecordTypeId = sequenceAndId[1].ToString();
                }
                var result = new T();
                result.FromBase(output);
                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }

    }
}
