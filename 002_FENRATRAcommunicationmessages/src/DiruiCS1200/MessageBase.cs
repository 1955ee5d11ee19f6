/*
 * Shared base for this link's record types. It turns a framed line into Message and reads the
 * common prefix, a sequence digit followed by a record letter. Each derived TryParse calls this
 * one first, checks RecordTypeId against its own letter, and then reads the fields that belong to
 * that record type. Exceptions anywhere in parsing are printed to debug output and turned into a
 * null result.
 */
using FENRATRA.communication.messages.DiruiCS1200.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.DiruiCS1200
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : OutputBase, IOutput, new()
    {
        /// <summary>
        /// Fourteen-digit timestamp layout, year first and seconds last, used by HeaderMessage for
        /// field 13.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
            : base()
        {
        }

        public MessageBase(string rawMessage)
        {
            // The first character and the last six are dropped, so a 10-character raw line keeps
            // characters 1 to 3. Lines of 7 characters or fewer leave Message unset.
            if (rawMessage.Length > 7)
            {
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
            
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            this.Message = other.Message;
        }


        internal MessageBase(SerialCommunicationRow row)
        {
            // A row loses its first character and its last two; rows of 3 characters or fewer
            // leave Message unset.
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
                var header = new OutputBase();
                var part = parts[0];
                // Only a two-character field 0 such as "3R" is read. Any other field leaves
                // Sequence and RecordTypeId at their defaults, so the derived type check then
                // rejects the record.
                if (part.Length == 2)
                {
                    if (Regex.IsMatch(part, @"\d[H,L,P,O,R,C,Q]"))
                    {
                        header.Sequence = Convert.ToInt32(part[0].ToString());
                        // A digit of 8 or 9 throws here, and the catch below turns that into a
                        // null result.
                        if (header.Sequence > 7)
                        {
                            throw new NotSupportedException("Sequence must be 1 through 7!");
                        }
                        header.RecordTypeId = part[1].ToString();
                    }
                }
                var response = new T();
  
                // The header values reach the new T only through FromBase.
                response.FromBase(header);
                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
