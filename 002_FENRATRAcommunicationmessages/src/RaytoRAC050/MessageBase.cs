using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.RaytoRAC050
{

    /// <summary>
    /// Shared HL7 reader; takes the message type and control ID from the pipe-split MSH segment.
    /// </summary>
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
    {
        /// <summary>
        /// Constructor method for MessageBase.
        /// </summary>
        public MessageBase() : base() { }

        /// <summary>
        /// Constructor method for MessageBase.
        /// This constructor uses rawMessage to construct the message.
        /// The rawMessage should be all the necessary columns in the message necessary to construct the correct card.
        /// </summary>
        /// <param name="rawMessage">The raw message.</param>
        public MessageBase(string rawMessage)
        {
            // Stored unchanged, unlike the ASTM base which trims framing.
            Message = rawMessage;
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
            this.Message = row.Message;
        }
        
        public override T TryParse()
        {
            try
            {
                var chunks = Message.Split('|');
                IOutput result = new Output.OutputBase();

                // Needs at least ten fields; fewer throw and return default(T).
                var messageType = chunks[8];
                // An unmatched type leaves MessageType at its default while the control ID is
                // still read.
                if (Regex.IsMatch(messageType, @"ORU|ACK|QCK|QRY|DSR"))
                {
                    // Only the part before the caret selects the type, so "ACK^R01" maps as ACK.
                    switch (messageType.Split('^')[0])
                    {
                        case "ORU":
                            result.MessageType = MessageType.FullResult;
                            break;
                        case "ACK":
                            result.MessageType = MessageType.HL7ACK;
                            break;
                        case "QCK":
                            result.MessageType = MessageType.HL7QCK;
                            break;
                        case "QRY":
                            result.MessageType = MessageType.FullQuery;
                            break;
                        case "DSR":
                            result.MessageType = MessageType.FullOrder;
                            break;
                    }
                }

                // The tenth field is the control ID echoed in acknowledgements.
                result.MessageControlId = chunks[9];

                var card = new T();
                card.FromBase(result);

                return card;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return default(T);
            }
        }
    }
}
