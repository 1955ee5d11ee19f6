/*
 * Collects chunks of an ASTM transmission until it ends with the terminator character, or that
 * character followed by 0x05, then classifies it by the first record that begins with R or Q.
 * AddString appends input, enforces a size cap and returns a reply string or null. A buffer that
 * starts or ends with ENQ is answered at once without leaving Listening. Whether a full query or
 * result is acknowledged depends on AcknowledgeEtx or on the continued terminator. After Complete
 * the instance takes no more input.
 */
using System;

namespace FENRATRA.communication.messages.protocols.ASTM_OB
{
    internal class Message : ITextMessage, IMessage
    {

        public MessageType Type { get; set; }
        public MessageState State { get; set; }
        public bool AcknowledgeEtx { get; set; }
        public string RemainingInput { get; set; }

        public SerialCommunicationRow Content { get; set; }

        public static string MessageTerminator
        {
            get
            {
                /*Always, the last physical frame of the last record of the last
                   message must be terminated with <CR> and the end-of-transmission EOT
                   character*/
                return ((char)0x04).ToString();
            }
        }
        /// <summary>
        /// This is the terminator followed by character 0x05. A buffer ending this way is still a
        /// complete message, and for queries and results it is always acknowledged.
        /// </summary>
        public static string MessageTerminatorContinued
        {
            get
            {
                return ((char)0x04).ToString() + ((char)0x05).ToString();
            }
        }

        /// <summary>
        /// The limit is 51200 characters. Past it the buffer is emptied, null is returned and the
        /// message keeps listening.
        /// </summary>
        const int MaxMessageSize = 1024 * 50;
        private string _buffer = string.Empty;

        public Message()
        {
            State = MessageState.Listening;
        }

        public bool IsValid
        {
            get
            {
                // Validity depends only on completion, so even a message whose type is Unknown
                // counts as valid once a terminator ends it.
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

                // Content is built only for a full query or result; every other type leaves
                // Content unset.
                if (Type == MessageType.FullQuery || Type == MessageType.FullResult)
                {
                    Content = new SerialCommunicationRow(_buffer, false, false, false);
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
            // Input that starts or ends with ENQ, without a terminator, is answered now while
            // State stays Listening, so later chunks keep appending to the same buffer. Because a
            // leading ENQ stays in the buffer, each later unterminated chunk re-enters this
            // branch. A buffer holding only ENQ is typed ENQ and answered with ACK; one that
            // starts with ENQ but ends otherwise is typed Unknown and gets null.
            if (_buffer.StartsWith(((char)Scsp.ASTM.ControlCharacter.ENQ).ToString()) || _buffer.EndsWith(((char)Scsp.ASTM.ControlCharacter.ENQ).ToString()))
            {
                Type = GetMessageTypeFromBuffer(_buffer);

                return GetResponse();
            }
            return null;
        }

        private bool EndsInMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return str.EndsWith(MessageTerminator) || str.EndsWith(MessageTerminatorContinued);
        }

        public bool EndsReception
        {
            get
            {
                // The reception ends as soon as any terminator has been handled, whatever the
                // type.
                return State == MessageState.Complete;
            }
        }

        public bool StartsNewReception { get; set; }

        private MessageType GetMessageTypeFromBuffer(string str)
        {
            if (str.EndsWith(MessageTerminator) || str.EndsWith(MessageTerminatorContinued))
            {
                return ExtractMessageType(str);
            }
            if (str.EndsWith(((char)Scsp.ASTM.ControlCharacter.ENQ).ToString()))
            {
                return MessageType.ENQ;
            }
            
            return MessageType.Unknown;
        }

        private MessageType ExtractMessageType(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return MessageType.Unknown;
            }
            // A split with no CR yields one piece, which gives Unknown. For example, "H|x" CR
            // "R|1" CR followed by the terminator splits into "H|x", "R|1" and the terminator; H
            // is neither R nor Q, so R decides FullResult.
            string[] records = str.Split(new string[] { ((char)Scsp.ASTM.ControlCharacter.CR).ToString()}, StringSplitOptions.None);
            if(records.Length >= 2)
            {
                foreach (string record in records)
                {
                    // An empty record, for example the empty string after a trailing CR, is
                    // skipped. Records are scanned in order, so the first
                    // R or Q record decides the type.
                    if (record.Length == 0)
                    {
                        continue;
                    }
                    string recordType = record.Substring(0, 1);
                    if(recordType == "R")
                    {
                        return MessageType.FullResult;
                    }
                    if(recordType == "Q")
                    {
                        return MessageType.FullQuery;
                    }
                }

            }
            return MessageType.Unknown;
        }

        private string GetResponse()
        {
            string response = null;
            switch (Type)
            {
                case MessageType.ENQ:
                case MessageType.EOTnENQ:
                    response = ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();
                    break;

                case MessageType.FullQuery:
                case MessageType.FullResult:
                    // A full query or result gets ACK when AcknowledgeEtx is set or the buffer
                    // ends with the continued terminator; otherwise the reply stays null.
                    if (AcknowledgeEtx || _buffer.EndsWith(MessageTerminatorContinued))
                    {
                        response = ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();
                    }
                    break;
            }
            return response;
        }

        public string Raw
        {
            get
            {
                return (string)_buffer.Clone();
            }
        }
    }


}
