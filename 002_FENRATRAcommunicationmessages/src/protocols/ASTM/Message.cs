/*
 * Accumulates text chunks from a serial link into one ASTM message and answers it once a
 * terminator arrives. AddString appends to a buffer and caps its size. When the buffer ends in a
 * control character or CR LF, it classifies the buffer and builds a SerialCommunicationRow for
 * full records. It then returns the reply character from GetResponse. State moves through
 * Listening, Processing, Responding and Complete, and input is accepted only while Listening, so
 * each instance carries exactly one message.
 */
using System;
using System.Runtime;

namespace FENRATRA.communication.messages.protocols.ASTM
{
    internal class Message : IMessage
    {
        private MessageAttributes Attributes;
        public MessageType Type { get; set; }
        public MessageState State { get; set; }

        public SerialCommunicationRow Content { get; set; }

        /// <summary>
        /// The limit is 5120 characters. Once the buffer exceeds it, the text gathered so far is
        /// dropped, null is returned and the message keeps listening from empty.
        /// </summary>
        const int MaxMessageSize = 1024 * 5;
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
                // A full message is valid only when its parsed row reports valid, and a null
                // Content counts as invalid. Control-only messages such as ENQ or EOT are valid as
                // soon as they complete.
                return State == MessageState.Complete && (Type != MessageType.FullMessage || Content?.IsValid == true);
            }
        }

        public string AddString(string str)
        {
            // After a terminator has been handled the state is Complete, so any further input
            // throws and the caller must start a new Message.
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

            // A trailing ENQ, EOT, ACK, NAK or CR LF ends the message. For example, a lone ACK
            // chunk completes here, is classified as Unknown, gets a null reply and is still
            // valid.
            if (EndsInMessageTerminator(_buffer))
            {
                State = MessageState.Processing;
                Type = GetMessageTypeFromBuffer(_buffer);


                if (Type == MessageType.FullMessage)
                {
                    Content = new SerialCommunicationRow(_buffer, false, true, Attributes.ChecksumIsRelevant);
                }

                if (Type == MessageType.EOTnENQ)
                {
                    // Delegate composition of response to the reception class
                    StartsNewReception = true;
                }

                State = MessageState.Responding;
                try
                {
                    // The finally block sets Complete after the reply is computed, so the message
                    // reaches Complete even if building the response throws.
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
            return str.EndsWith(((char)Scsp.ASTM.ControlCharacter.ENQ).ToString()) || str.EndsWith(((char)Scsp.ASTM.ControlCharacter.EOT).ToString()) || str.EndsWith(((char)Scsp.ASTM.ControlCharacter.ACK).ToString()) || str.EndsWith(((char)Scsp.ASTM.ControlCharacter.NAK).ToString()) || str.EndsWith("\r\n");
        }

        public bool EndsReception
        {
            get
            {
                // EOT and EOT followed by ENQ both close the reception; the second form also sets
                // StartsNewReception.
                return Type == MessageType.EOT || Type == MessageType.EOTnENQ;
            }
        }

        public bool StartsNewReception { get; set; }

        /// <summary>
        /// Control messages must match the whole buffer exactly. For example, text ending in ENQ
        /// after other characters is not ENQ and, lacking CR LF, falls through to Unknown.
        /// </summary>
        private MessageType GetMessageTypeFromBuffer(string str)
        {
            if (str == ((char)Scsp.ASTM.ControlCharacter.ENQ).ToString())
            {
                return MessageType.ENQ;
            }
            if (str == ((char)Scsp.ASTM.ControlCharacter.EOT).ToString())
            {
                return MessageType.EOT;
            }
            if (str == ((char)Scsp.ASTM.ControlCharacter.EOT).ToString() + ((char)Scsp.ASTM.ControlCharacter.ENQ).ToString())
            {
                return MessageType.EOTnENQ;
            }
            if (str.EndsWith("\r\n"))
            {
                return MessageType.FullMessage;
            }
            return MessageType.Unknown;
        }

        private string GetResponse()
        {
            switch (Type)
            {
                case MessageType.ENQ:
                case MessageType.EOTnENQ:
                    return ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();

                case MessageType.FullMessage:
                    // A full record gets ACK when its parsed row is valid and NAK otherwise. EOT
                    // and unrecognised input get no reply (null).
                    return Content?.IsValid == true ? ((char)Scsp.ASTM.ControlCharacter.ACK).ToString() : ((char)Scsp.ASTM.ControlCharacter.NAK).ToString();

                case MessageType.EOT:
                    return null;

                default:
                    return null;
            }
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
