/*
 * Shared framing and first-stage parsing for this instrument's records. Constructors trim fixed
 * numbers of characters from raw frames or serial rows, or copy the text of another message.
 * TryParse reads only the first field, a sequence digit plus one of H, L, P, O or R, into a new T
 * through FromBase. Subclasses then check the letter and read their own fields. ReceptionProcessor
 * also uses MessageBase<OutputBase> directly, to learn a record's type before building the typed
 * message.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.LifotronicH8.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LifotronicH8
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        /// <summary>
        /// Timestamp layout, 14 digits with no separators.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase() { }

        public MessageBase(string rawMessage)
            : base()
        {
            // Keeps the characters from index 1 and drops the last six; a 20-character frame
            // leaves 13. Frames of seven characters or fewer leave Message null, and
            // ReceptionProcessor skips them.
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
            // Serial rows drop one leading and two trailing characters, and only when longer than
            // three.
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

                // Records with the letters C or Q do not match, so their sequence and type stay at
                // defaults and no subclass accepts them.
                if ((header.Length == 2) && (Regex.IsMatch(header, @"\d[H,L,P,O,R]")))
                {
                    output.Sequence = Convert.ToInt32(header[0].ToString());

                    // Digits 8 and 9 throw and end in the catch.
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
                // Null for a class T; the typed parsers treat null as a mismatch.
                return default(T);
            }
        }
    }
}
