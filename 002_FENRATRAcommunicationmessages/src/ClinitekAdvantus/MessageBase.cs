/*
 * Shared base for the record parsers. Constructors strip framing characters from raw text.
 * TryParse reads the first pipe field, a sequence digit followed by a record letter, into a
 * temporary OutputBase and copies it into a new T through FromBase. Subclasses call it first,
 * reject records whose letter is not theirs, and then read their own fields.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";

        public MessageBase() : base() { }

        public MessageBase(String rawMessage)
        {
            // Drops the first character and the last six; for example, a 20-character input keeps
            // characters 1 to 13. Inputs of seven characters or fewer leave Message unassigned
            // here.
            if (rawMessage.Length > 7)
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
        }

        public MessageBase(MessageBase<OutputBase> other) { Message = other.Message; }

        /// <summary>
        /// Drops the first character and the last two of the row text; rows of three characters or
        /// fewer leave Message unassigned.
        /// </summary>
        internal MessageBase(SerialCommunicationRow row)
        {
            // Remove ENQ snad EoT!
            if (row.Message.Length > 3)
                Message = row.Message.Substring(1, row.Message.Length - 3);
        }

        public override T TryParse()
        {
            try
            {
                var split = Message.Split('|');

                IOutput output = new OutputBase();

                string sequenceIdRecordType = split[0];

                // When the first field lacks this shape, Sequence and RecordTypeId keep their
                // defaults and a T is still returned; subclasses then reject it by record letter.
                if (sequenceIdRecordType.Length == 2 && System.Text.RegularExpressions.Regex.IsMatch(sequenceIdRecordType, @"\d[H,L,P,O,R,M]"))
                {
                    output.Sequence = Convert.ToInt32(sequenceIdRecordType[0].ToString());
                    // Only the upper bound is checked, so digit 0 passes; 8 or 9 throws, and the
                    // method returns null.
                    if (output.Sequence > 7)
                        throw new NotSupportedException("Sequence must be 1 through 7!");

                    output.RecordTypeId = sequenceIdRecordType[1].ToString();
                }

                // convert to valid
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
