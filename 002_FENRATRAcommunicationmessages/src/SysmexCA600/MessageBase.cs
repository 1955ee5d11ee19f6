#define DEBUG

using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.SysmexCA600
{
    /// <summary>
    /// Shared ASTM record parser; subclasses call TryParse here first, then read their own fields
    /// from the pipe-split text.
    /// </summary>
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
    {
        #region Public Constants
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        #endregion

        /// <summary>
        /// Constructor method for MessageBase.
        /// </summary>
        public MessageBase()
        {

        }

        /// <summary>
        /// Constructor method for MessageBase.
        /// This constructor uses rawMessage to construct the message.
        /// </summary>
        /// <param name="rawMessage">The raw message.</param>
        public MessageBase(string rawMessage)
        {
            // Drops the first character and the last six; a raw string of seven characters or
            // fewer leaves Message unset.
            if (rawMessage.Length > 7)
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
        }

        /// <summary>
        /// Constructor method for MessageBase.
        /// </summary>
        /// <param name="other">The other message</param>
        public MessageBase(MessageBase<Output.OutputBase> other)
        {
            this.Message = other.Message;
        }

        /// <summary>
        /// Constructor method for MessageBase.  
        /// This constructor uses the given row to construct the message.
        /// </summary>
        /// <param name="row">The <see cref="SerialCommunicationRow"/> to use to make the message.</param>
        internal MessageBase(SerialCommunicationRow row)
        {
            // Drops the first character and the last two; three characters or fewer leave Message
            // unset.
            if (row.Message.Length > 3)
                Message = row.Message.Substring(1, row.Message.Length - 3);
        }

        public override T TryParse()
        {
            try
            {
                var chunks = Message.Split('|');
                IOutput result = new Output.OutputBase();

                var sequenceRecordType = chunks[0];
                // Expects a digit followed by a record letter, such as "2R"; anything else leaves
                // Sequence 0 and RecordTypeId null.
                if (sequenceRecordType.Length == 2 && Regex.IsMatch(sequenceRecordType, @"\d[H,L,M,P,O,R]"))
                {
                    result.Sequence = Convert.ToInt32(sequenceRecordType[0].ToString());
                    // A single digit means 8 and 9 are the only values rejected here.
                    if (result.Sequence > 7)
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    result.RecordTypeId = sequenceRecordType[1].ToString();
                }

                var card = new T();
                card.FromBase(result);

                return card;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                // Any failure, including a null Message, yields default(T) rather than an
                // exception.
                return default(T);
            }
        }
    }
}
