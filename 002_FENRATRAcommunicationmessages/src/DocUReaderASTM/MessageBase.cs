/*
 * Shared record handling for the DocU reader's ASTM messages. The constructors cut the record text
 * out of a raw frame or row, and TryParse reads the leading field (a digit plus a record letter)
 * into Sequence and RecordTypeId of a new T. HeaderMessage calls this TryParse first and then adds
 * its own fields.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

using Output = FENRATRA.communication.messages.DocUReaderASTM.Output;

namespace FENRATRA.communication.messages.DocUReaderASTM
{
    public class MessageBase<T> : GenericMessageBase<T> where T : Output.OutputBase, protocols.ASTM.IOutput, new() 
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public MessageBase() { }

        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six; a 10-character frame keeps characters 1
            // to 3. Input of seven characters or fewer leaves Message null.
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
            // Row text keeps all but its first character and its last two; three characters or
            // fewer leave Message null.
            if (row.Message.Length > 3)
            {
                Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }

        public override T TryParse()
        {
            try
            {
                var fields = Message.Split('|');

                protocols.ASTM.IOutput output = new Output.OutputBase();
                var field1 = fields[0];
                // For "3R", Sequence is 3 and RecordTypeId is "R". "9H" throws below, so the
                // method returns null. Any other first field leaves Sequence 0 and RecordTypeId
                // null, but a T is still returned.
                if (field1.Length == 2 && Regex.IsMatch(field1, @"\d[H,L,M,P,O,R]"))
                {
                    output.Sequence = Convert.ToInt32(field1[0].ToString());
                    if (output.Sequence > 7)
                    {
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    }
                    output.RecordTypeId = field1[1].ToString();
                }
                T o = new T();
                o.FromBase(output);
                return o;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return default(T);
            }
        }
    }
}
