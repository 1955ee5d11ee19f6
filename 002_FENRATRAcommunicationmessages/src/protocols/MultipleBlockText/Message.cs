using System;

namespace FENRATRA.communication.messages.protocols.MultipleBlockText
{
    /// <summary>
    /// Message sent as blocks of the form STX, header, text, ETB or ETX, two checksum digits, CR LF.
    /// Each block is answered with ACK, or NAK when its checksum is wrong, and its text is appended.
    /// The terminator and split rules supplied by the creator are applied to the joined text; text
    /// after the terminator is kept as RemainingInput.
    /// </summary>
    internal class Message : ITextMessage, IMessage
    {
        private Func<string, bool> ContainsMessageTerminator;
        private Func<string, string[]> MessageGroup;
        private bool ChecksumIsRelevant;
        private bool IncludeStxInChecksum;
        private bool IncludeEtxInChecksum;
        /// <summary>
        /// Characters at the start of a block that are not text, STX included: 1 keeps the frame
        /// number in the text, 2 drops it.
        /// </summary>
        private int HeaderLength;

        private string _raw = string.Empty;
        private string _buffer = string.Empty;
        private string _text = string.Empty;

        public Message(Func<string, bool> containsMessageTerminator, Func<string, string[]> messageGroup,
            bool checksumIsRelevant, bool includeStxInChecksum, bool includeEtxInChecksum, int headerLength)
        {
            ContainsMessageTerminator = containsMessageTerminator;
            MessageGroup = messageGroup;
            ChecksumIsRelevant = checksumIsRelevant;
            IncludeStxInChecksum = includeStxInChecksum;
            IncludeEtxInChecksum = includeEtxInChecksum;
            HeaderLength = headerLength;
            State = MessageState.Listening;
        }

        public bool EndsReception
        {
            get
            {
                return IsValid;
            }
        }

        public bool IsValid
        {
            get
            {
                return State == MessageState.Complete && Type == MessageType.FullMessage;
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
                return (string)_raw.Clone();
            }
        }

        /// <summary>
        /// An ENQ completes the message as a handshake, but blocks that follow are still accepted,
        /// so a reception may keep the same message after the ENQ or start a new one.
        /// </summary>
        public string AddString(string str)
        {
            if (State != MessageState.Listening && Type != MessageType.ENQ)
            {
                throw new Exception("Cannot accept new data when not in LISTENING state!");
            }
            State = MessageState.Listening;
            _raw += str;
            _buffer += str;

            string response = null;
            while (_buffer.Length > 0)
            {
                char first = _buffer[0];
                if (first == (char)Scsp.ASTM.ControlCharacter.ENQ)
                {
                    _buffer = _buffer.Substring(1);
                    Type = MessageType.ENQ;
                    State = MessageState.Complete;
                    response += ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();
                    continue;
                }
                if (first == (char)Scsp.ASTM.ControlCharacter.EOT)
                {
                    _buffer = _buffer.Substring(1);
                    Type = MessageType.EOT;
                    State = MessageState.Complete;
                    return response;
                }
                if (first != (char)Scsp.ASTM.ControlCharacter.STX)
                {
                    // Anything outside a block is dropped.
                    _buffer = _buffer.Substring(1);
                    continue;
                }

                int end = _buffer.IndexOfAny(new[] { (char)Scsp.ASTM.ControlCharacter.ETB, (char)Scsp.ASTM.ControlCharacter.ETX });
                // The end mark is followed by two checksum digits and CR LF.
                if (end < 0 || _buffer.Length < end + 5)
                {
                    break;
                }
                string block = _buffer.Substring(0, end + 1);
                string checksum = _buffer.Substring(end + 1, 2);
                _buffer = _buffer.Substring(end + 5);

                if (ChecksumIsRelevant && checksum != SerialCommunicationRow.CalculateChecksumHex(block, IncludeStxInChecksum, IncludeEtxInChecksum))
                {
                    // The sender repeats the block after a NAK.
                    response += ((char)Scsp.ASTM.ControlCharacter.NAK).ToString();
                    continue;
                }

                Type = MessageType.Unknown;
                State = MessageState.Listening;
                _text += block.Substring(HeaderLength, end - HeaderLength);
                response += ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();

                if (ContainsMessageTerminator(_text))
                {
                    string[] groups = MessageGroup(_text);
                    RemainingInput = groups[1];
                    // The blocks were checked one by one, so the joined text carries no checksum;
                    // the row drops the text's final character (the CR of the terminator).
                    Content = new SerialCommunicationRow(groups[0], IncludeStxInChecksum, IncludeEtxInChecksum, false);
                    Type = MessageType.FullMessage;
                    StartsNewReception = !string.IsNullOrEmpty(RemainingInput);
                    State = MessageState.Complete;
                    return response;
                }
            }
            return response;
        }
    }
}
