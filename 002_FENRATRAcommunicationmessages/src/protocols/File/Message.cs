/*
 * Gathers text into a buffer until a predicate supplied by the caller finds a terminator. A
 * function supplied by the caller then splits the buffer into the message and any leftover input.
 * The leftover is exposed as RemainingInput and sets StartsNewReception so the reception can pass
 * it on. A buffer that is exactly ENQ completes at once as an ENQ message answered with ACK. Once
 * complete, the instance accepts no more input.
 */
using System;

namespace FENRATRA.communication.messages.protocols.File
{
    internal class Message : ITextMessage, IMessage
    {

        private Func<string, bool> ContainsMessageTerminator;
        private Func<string, string[]> MessageGroup;
        private bool ChecksumIsRelevant;

        const int MaxMessageSize = 1024 * 10;
        private string _buffer = string.Empty;

        /// <summary>
        /// MessageGroup must return at least two entries: index 0 is the message kept in the buffer
        /// and index 1 is the leftover. Fewer entries make AddString throw
        /// IndexOutOfRangeException.
        /// </summary>
        public Message(Func<string, bool> containsMessageTerminator, Func<string, string[]> messageGroup, bool checksumIsRelevant = true)
        {
            ContainsMessageTerminator = containsMessageTerminator;
            MessageGroup = messageGroup;
            State = MessageState.Listening;
            ChecksumIsRelevant = checksumIsRelevant;
        }

        public bool EndsReception
        {
            get
            {
                // Only a valid full message ends the reception, so a completed ENQ does not.
                return IsValid;
            }
        }
        public bool IsValid
        {
            get
            {
                // When checksums are relevant, Content must report valid, and a null Content
                // counts as invalid. Otherwise any completed full message is valid.
                return State == MessageState.Complete && Type == MessageType.FullMessage && (ChecksumIsRelevant ? Content?.IsValid ?? false : true);
            }

        }

        public bool StartsNewReception { get; set; }
        public MessageType Type { get; set; }
        public MessageState State { get; set; }

        public SerialCommunicationRow Content { get; set; }
        public string RemainingInput { get; set; }

        public string Raw
        {
            get
            {
                return (string)_buffer.Clone();
            }
        }

        public string AddString(string str)
        {
            if (State != MessageState.Listening)
            {
                throw new Exception("Cannot accept new data when not in LISTENING state!");
            }
            _buffer += str;

            // Beyond 10240 characters the buffer is dropped and null is returned, and the message
            // keeps listening.
            if (_buffer.Length > MaxMessageSize)
            {
                _buffer = string.Empty;
                return null;
            }

            if (ContainsMessageTerminator(_buffer))
            {
                State = MessageState.Processing;
                Type = MessageType.FullMessage;


                string[] groups =MessageGroup(_buffer);
                // The buffer is trimmed to the message part before parsing, so Raw later returns
                // only that part, without the leftover.
                _buffer = groups[0];
                RemainingInput = groups[1];
                
                
                Content = new SerialCommunicationRow(_buffer, false, true, ChecksumIsRelevant);


                // For example, groups of {msg, ""} leave StartsNewReception false, while {msg,
                // "H|.."} set it true.
                StartsNewReception = !string.IsNullOrEmpty(RemainingInput);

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

            // ENQ is recognised only as the whole buffer and only after the terminator check
            // fails; ENQ followed by other text keeps listening.
            if (_buffer == ((char)Scsp.ASTM.ControlCharacter.ENQ).ToString())
            {
                State = MessageState.Complete;
                Type = MessageType.ENQ;
                return ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();
            }
            

            return null;
        }

        private string GetResponse()
        {
            switch(Type)
            {
                case MessageType.FullMessage:
                case MessageType.ENQ:
                    return ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();
                default:
                    return null;
            }
        }
    }
}
