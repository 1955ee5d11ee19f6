/*
 * Shared record framing and parsing. The constructors cut framing characters from a raw line into
 * Message, and TryParse reads the sequence digit and record-type letter of field 0 into a new T.
 * Every subclass calls this TryParse first, then checks RecordTypeId and reads its own fields.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.Konelab
{
    public class MessageBase<T> : GenericMessageBase<T> where T : Output.OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six; for example, a 20-character line keeps
            // characters 1 to 13. Seven characters or fewer leave Message unset.
            if (rawMessage.Length > 7)
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
        }

        public MessageBase(MessageBase<Output.OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            // Rows drop one leading and two trailing characters instead.
            if (row.Message.Length > 3)
                Message = row.Message.Substring(1, row.Message.Length - 3);
        }

        public override T TryParse()
        {
            try
            {
                var parts = Message.Split('|');

                IOutput output = new Output.OutputBase();

                var sequenceAndType = parts[0];

                // Field 0 must be exactly two characters, a digit then a type letter, as in 2O;
                // otherwise T comes back with default Sequence and RecordTypeId.
                if (sequenceAndType.Length == 2 && Regex.IsMatch(sequenceAndType, @"\d[H,L,P,O,R,C,Q]"))
                {
                    output.Sequence = Convert.ToInt32(sequenceAndType[0].ToString());

                    // A digit of 8 or 9 throws, and the catch turns that into a null result.
                    if (output.Sequence > 7)
                        throw new NotSupportedException("Sequence must be 1 through 7!");

                    output.RecordTypeId = sequenceAndType[1].ToString();
                }

                var newOutput = new T();
                newOutput.FromBase(output);

                return newOutput;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
