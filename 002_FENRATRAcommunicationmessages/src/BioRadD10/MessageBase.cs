/*
 * Shared base of this instrument's record parsers. The constructors strip framing characters from
 * a raw line into Message. TryParse reads the two-character prefix of the first pipe field as a
 * sequence digit and a record type, then copies both into a new T through FromBase. Subclasses
 * call this TryParse first and extend its result with their own fields.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;


namespace FENRATRA.communication.messages.BioRadD10
{
    public class MessageBase<T> : GenericMessageBase<T>
       where T : OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public MessageBase() { }

        public MessageBase(string rawMessage)
        {
            // Lines of 7 characters or fewer leave Message unset; otherwise the first character
            // and the last six are dropped, e.g. a 20-character line keeps characters 1 through
            // 13.
            if (rawMessage.Length > 7)
            {
                this.Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            this.Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            // Rows drop the first character and only the last two; rows of 3 characters or fewer
            // leave Message unset.
            if (row.Message.Length > 3)
            {
                this.Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }
        public override T TryParse()
        {
            try
            {
                string[] parts = this.Message.Split('|');
                IOutput baseMessage = new OutputBase();
                string sequencePart = parts[0];
                // Only a prefix of exactly two characters, a digit and then a record letter such
                // as 3O, sets the fields; otherwise Sequence stays 0 and RecordTypeId null, which
                // the subclass type checks reject.
                if (sequencePart.Length == 2 && Regex.IsMatch(sequencePart, "\\d[H,L,P,O,R,C,Q]"))
                {
                    baseMessage.Sequence = Convert.ToInt32(sequencePart[0].ToString());
                    // Digits 8 and 9 throw here and the catch turns that into a null result; 0
                    // passes.
                    if (baseMessage.Sequence > 7) throw new NotSupportedException("Sequence must be 1 through 7!");
                    baseMessage.RecordTypeId = sequencePart[1].ToString();
                }
                // The new() constraint lets the concrete output type be built here, and FromBase
                // carries over nothing but sequence and record type.
                T tMessage = new T();
                tMessage.FromBase(baseMessage);

                return tMessage;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
            return null;
        }
    }
}
