/*
 * Buffers HL7 text until it ends with character 0x1C followed by a carriage return, then
 * classifies it by one field of its first segment. AddString appends input and enforces a size
 * cap. Once the text is terminated, it finds the type through GetMessageTypeFromBuffer and
 * ExtractMessageType, using the positions and labels in MessageAttributes. Queries, results and
 * acknowledgements get a SerialCommunicationRow. No reply string is produced, and a message ends
 * the reception as soon as it completes.
 */
using System;

namespace FENRATRA.communication.messages.protocols.HL7
{
    internal class Message : IMessage
    {
        private MessageAttributes Attributes;
        public MessageType Type { get; set; }
        public MessageState State { get; set; }

        public SerialCommunicationRow Content { get; set; }

        public static string MessageTerminator
        {
            get
            {
                // The leading empty string forces string concatenation; adding the two chars
                // directly would sum their numeric values.
                return "" + (char)0x1c + '\r';
            }
        }

        /// <summary>
        /// The limit is 102400 characters. Past it the buffer is emptied, null is returned and
        /// listening continues.
        /// </summary>
        const int MaxMessageSize = 1024 * 100;
        private string _buffer = string.Empty;

        public Message(MessageAttributes attributes)
        {
            State = MessageState.Listening;
            Attributes = attributes;
        }

        public bool IsValid
        {
            get
            {
                // Any completed message is valid, whatever its type.
                return State == MessageState.Complete;
            }
        }

        public string AddString(string str)
        {
            if (State != MessageState.Listening)
            {
                throw new Exception("Cannot accept new data when not in LISTENING state!");
            }
            _buffer += str;

            if (_buffer.Length > MaxMessageSize)
            {
                _buffer = string.Empty;
                return null;
            }

            if (EndsInMessageTerminator(_buffer))
            {
                State = MessageState.Processing;
                Type = GetMessageTypeFromBuffer(_buffer);

                // Only the three recognised kinds are parsed into Content; a message that falls
                // back to FullMessage leaves Content null.
                if (Type == MessageType.FullQuery || Type == MessageType.FullResult || Type == MessageType.HL7ACK)
                {
                    Content = new SerialCommunicationRow(_buffer, false, false, false);
                }

                if (Type == MessageType.FullQuery || Type == MessageType.FullResult)
                {
                    // Delegate composition of response to the reception class
                    StartsNewReception = false;
                }

                State = MessageState.Responding;
                try
                {
                    return GetResponse();
                }
                finally
                {
                    State = MessageState.Complete;
                }
            }
            return null;
        }

        private bool EndsInMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return str.EndsWith(MessageTerminator);
        }

        public bool EndsReception
        {
            get
            {
                // Completion alone ends the reception, so each message closes its listening phase.
                return State == MessageState.Complete;
            }
        }

        public bool StartsNewReception { get; set; }

        private MessageType GetMessageTypeFromBuffer(string str)
        {
            if (str.EndsWith(MessageTerminator))
            {
                string type = ExtractMessageType(str);
                // Labels are compared case-insensitively, so "oru" matches the default result
                // label. A type that matches no label, or is missing, falls back to FullMessage,
                // since the terminator has already been confirmed.
                if (string.Equals(type, Attributes.QueryLabel, StringComparison.InvariantCultureIgnoreCase))
                {
                    return MessageType.FullQuery;
                }
                else if (string.Equals(type, Attributes.ResultLabel, StringComparison.InvariantCultureIgnoreCase))
                {
                    return MessageType.FullResult;
                }
                else if (string.Equals(type, Attributes.AcknowledgeLabel, StringComparison.InvariantCultureIgnoreCase))
                {
                    return MessageType.HL7ACK;
                }
                else
                {
                    return MessageType.FullMessage;
                }
            }
            return MessageType.Unknown;
        }

        private string ExtractMessageType(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            // Only the first segment, before the first CR, is examined, because the split stops at
            // two pieces. With the defaults of 9 and 1, "MSH|x|A|B|C|D|T||ORU^R01" has section 9
            // at index 8, "ORU^R01", and its first caret field "ORU" is returned.
            string[] groups = str.Split(new string[] { "\r" }, 2, StringSplitOptions.None);
            if (groups.Length == 2)
            {
                string[] sections = groups[0].Split('|');
                // Both settings are 1-based counts, so the index used is one less. A segment with
                // too few sections or fields yields null.
                if (sections.Length >= Attributes.TypeSectionIndex)
                {
                    string[] fields = sections[Attributes.TypeSectionIndex - 1].Split('^');
                    if (fields.Length >= Attributes.TypePosition)
                    {
                        return fields[Attributes.TypePosition - 1];
                    }
                }
            }
            return null;
        }

        private string GetResponse()
        {
            // Every type yields null.
            switch (Type)
            {
                default:
                    return null;
            }
        }

        public string Raw
        {
            get
            {
                return (string) _buffer.Clone();
            }
        }
    }
}
