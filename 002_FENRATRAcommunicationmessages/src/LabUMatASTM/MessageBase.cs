/*
 * Shared base for this ASTM link's records. The constructors store the record body in Message.
 * TryParse reads the two-character prefix into a new T, which subclasses then fill from the same
 * text. The processor builds one of these over OutputBase to learn the record letter, then hands
 * its Message to the matching typed class.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.LabUMatASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LabUMatASTM
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : OutputBase, IOutput, new()
    {
        /// <summary>
        /// "HH" is the 24-hour clock, so "20240101150000" matches this pattern and the
        /// header time is set.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            if (rawMessage.Length > 7) // strip <STX> and <CR><ETX> and D<CHECKSUM> and <CR><LF>
            {
                // Substring(1, Length - 7) drops one character in front and six at the end; e.g. a
                // 20-character frame keeps the characters at index 1 to 13. Seven or fewer
                // characters leave Message unassigned.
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
                // E.g. "2R" gives Sequence 2 and RecordTypeId "R". An index that does not match
                // leaves both at their defaults, and a T is still returned.
                if (index.Length == 2 && System.Text.RegularExpressions.Regex.IsMatch(index, @"\d[H,L,M,P,O,R]"))
                {
                    output.Sequence = Convert.ToInt32(index[0].ToString());
                    // A sequence digit above 7 throws, and the catch below returns null.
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
