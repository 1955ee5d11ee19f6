/*
 * Shared framing and first-stage parsing for every record type of this protocol. Constructors take
 * the record text from a raw frame, from another message or from a serial row, trimming fixed
 * numbers of characters from each end. TryParse reads only the first field, a sequence digit
 * followed by a record letter, and copies these into a new T through FromBase. The subclasses then
 * check the record letter and read their own fields.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        /// <summary>
        /// Timestamp layout used by subclasses, for example 14 digits with no separators.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase() { }

        public MessageBase(string rawMessage)
            : base()
        {
            // Drops the first character and the last six; for a 20-character frame, Message holds
            // the 13 characters starting at index 1. Frames of seven characters or fewer leave
            // Message unset.
            if (rawMessage.Length > 7)
            {
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }

        public MessageBase(MessageBase<OutputBase> other)
            : base()
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
            : base()
        {
            // Serial rows lose the first character and the last two; rows of three characters or
            // fewer leave Message unset.
            if (row.Message.Length > 3)
            {
                Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }

        public override T TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                IOutput output = new OutputBase();
                var header = parts[0];
                // The length check makes the pattern cover the whole field; if it does not match,
                // Sequence and RecordTypeId stay at their defaults and every subclass check on the
                // record letter fails.
                if ((header.Length == 2) && (Regex.IsMatch(header, @"\d[H,L,P,O,R,C,Q]")))
                {
                    output.Sequence = Convert.ToInt32(header[0].ToString());

                    // Digits 8 and 9 throw and end in the catch; 0 through 7 are accepted.
                    if (output.Sequence > 7)
                    {
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    }

                    output.RecordTypeId = header[1].ToString();
                }

                var returnOutput = new T();
                returnOutput.FromBase(output);
                return returnOutput;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                // T is a class, so this returns null, which the subclasses treat as a failed
                // parse.
                return default(T);
            }
        }
    }
}
