/*
 * Shared base for the Yumizen550EBi parsers, accepting query records ("Q") besides the other
 * types. Constructors cut fixed leading and trailing characters from a raw line into Message;
 * TryParse reads only the first '|' field into Sequence and RecordTypeId, which typed subclasses
 * check before reading their own fields.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Yumizen550EBi.Output;

namespace FENRATRA.communication.messages.Yumizen550EBi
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
            // 1 to 4; seven characters or fewer leave Message unset.
            if(rawMessage.Length > 7) Message = rawMessage.Substring(1, rawMessage.Length-7);
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            // Copies Message without trimming again, so stripped content can be handed to a typed
            // parser.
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
                // Needs exactly two characters, a digit then a listed type letter: "2Q" gives
                // Sequence 2 and type "Q". Otherwise the result has Sequence 0 and a null
                // RecordTypeId.
                if (sequenceAndId.Length == 2 && Regex.IsMatch(sequenceAndId, @"\d[H,L,P,O,R,Q]"))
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
