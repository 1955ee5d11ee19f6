/*
 * Base class for the record parsers: it strips the transmission framing from a raw frame into
 * Message and reads the frame number and record letter from the first '|' field. Derived message
 * classes call this TryParse first, then check RecordTypeId and read their own fields. T must be
 * an OutputBase with a parameterless constructor, because the common values are parsed into a
 * plain OutputBase and then copied into a new T.
 */
using FENRATRA.communication.messages.AbxPentraXL80ASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        /// <summary>
        /// Shared by the derived parsers as the exact layout for TryParseExact on timestamp fields.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
        {
            
        }

        //<STX><FN><data><ETX><C2><C1><CR><LF>

        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six; a raw string of seven or fewer
            // characters leaves Message unassigned here.
            if (rawMessage.Length > 7)
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
        }
        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
                // Drops the first character and the last two, so four characters is the shortest
                // row that sets Message.
                if (row.Message.Length > 3)
                    Message = row.Message.Substring(1, row.Message.Length - 3);
        }

        public override T TryParse()
        {
            try
            {
                //<STX><FN><data><ETX><C2><C1><CR><LF>
                string[] parsed = Message.Split('|');

                IOutput output = new OutputBase();

                var seqParsed = parsed[0];

                // Field 0 must be exactly two characters, a digit then the record letter, e.g.
                // "2R" gives Sequence 2 and RecordTypeId "R". A field that does not match leaves
                // both at their defaults, which the derived parsers then reject.
                if (seqParsed.Length == 2 && Regex.IsMatch(seqParsed, @"\d[H,L,P,O,R]"))
                {
                    output.Sequence =  Convert.ToInt32(seqParsed[0].ToString());

                    // Digits 8 and 9 throw here and the catch turns the result into null; 0 is
                    // accepted.
                    if (output.Sequence > 7)
                        throw new NotSupportedException("Sequence must be 1 through 7!");

                    output.RecordTypeId = seqParsed[1].ToString();
                }

                T ioutput = new T();

                ioutput.FromBase(output);

                return ioutput;
            }
            catch (Exception exception)
            {
                Debug.Print(exception.Message);
                // T is a class, so default(T) is null.
                return default(T);
            }
        }
    }
}
