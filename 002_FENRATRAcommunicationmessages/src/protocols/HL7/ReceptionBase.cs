/*
 * Runs one HL7 reception: incoming text fills HL7 Message instances, completed ones are logged and
 * stored, and later queued outgoing messages are sent while replies are awaited. AddString is the
 * single entry point and holds a lock shared with the queue methods. In Listening, each completed
 * message ends the listening phase and moves the reception to Processing. In Responding, replies
 * are parsed as full HL7 messages: an acknowledgement pops the queue head, and any other complete
 * message counts a retry. Nothing here sets Responding; the public State setter is the only way
 * in.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.protocols.HL7
{
    public class ReceptionBase : IReceptionBase
    {
        private MessageAttributes MessageAttributes;

        public ReceptionState State { get; set; } = ReceptionState.Initial;
        public List<IMessage> Messages { get; set; }
        public PatientData PatientData { get; set; }
        public List<IOutput> ManualOutputs { get; set; }
        public int WaitBeforeSendingNext { get; set; } = 0;

        // Queue of outgoing messages to be sent
        private Queue<OutgoingMessage> OutgoingMessages { get; set; } = new Queue<OutgoingMessage>();
        // Queue of outgoing messages already transmitted (for retries)
        private Queue<OutgoingMessage> TransmittedOutgoingMessages { get; set; } = new Queue<OutgoingMessage>();
        public int MaxRetries { get; set; } = 3;
        public int CurrentRetries { get; set; } = 0;

        private object _door = new object();

        public ReceptionBase(MessageAttributes attributes)
        {
            MessageAttributes = attributes;
        }


        /// <summary>
        /// The reception starts in Processing with an empty list and the given id, so AddString
        /// returns null until State is changed.
        /// </summary>
        public ReceptionBase(string patientId, MessageAttributes attributes)
        {
            Messages = new List<IMessage>();
            State = ReceptionState.Processing;
            PatientData = new PatientData()
            {
                ReceptionID = patientId
            };
            MessageAttributes = attributes;
        }

        public bool FollowedByAnother { get; set; }

        public bool SupportsRemainingInput
        {
            get
            {
                return false;
            }
        }


        private IMessage CurrentMessage { get; set; }

        private IMessage GetNewMessage()
        {

            // Every message shares this reception's attributes, so the type positions and labels
            // stay the same throughout.
            return new Message(MessageAttributes);
        }


        public OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;

                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage responseOrMessage = null;


                if (State == ReceptionState.Listening)
                {
                    responseOrMessage = new OutgoingMessage(CurrentMessage.AddString(str), false, 0);

                    // An HL7 message ends the reception whenever it completes, so one message is
                    // collected per listening phase.
                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // A completed message is always valid, so it is logged, stored and replaced
                    // with a new one for later replies.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;

                        Messages.Add(CurrentMessage);

                        CurrentMessage = GetNewMessage();


                    }
                }


                if (State == ReceptionState.Responding)
                {

                    // CurrentMessage is replaced below once it completes, so it is Listening here.
                    CurrentMessage.AddString(str);


                    // Replies may arrive in chunks, and nothing is decided until a chunk completes
                    // the message, so partial replies return null. For example, a complete message
                    // typed HL7ACK ("ACK" by default) removes the head and returns the next queued
                    // message to send. Any other complete message adds a retry, and the same head
                    // is offered again.
                    if (CurrentMessage.IsValid)
                    {
                        if (CurrentMessage.Type == MessageType.HL7ACK)
                        {
                            // An acknowledgement that arrives while the queue is empty makes
                            // Dequeue throw.
                            RemoveCurrentOutgoingMessage();
                        }
                        else
                        {
                            CurrentRetries++;
                        }

                        if (CurrentRetries >= MaxRetries)
                        {
                            // At the limit the reception fails without sending anything more, and
                            // the result stays null.
                            State = ReceptionState.Failed;
                        }
                        else
                        {
                            responseOrMessage = PeekOutgoingMessage();
                        }
                    }

                    // The message is replaced only after the checks above have read its type, so
                    // the next reply starts from an empty buffer.
                    if (CurrentMessage.State == MessageState.Complete)
                    {
                        CurrentMessage = GetNewMessage();
                    }

                    // Reception can end with a F/ACK message only

                    if (EndsTransmission && State == ReceptionState.Responding)
                    {
                        // When the last queued message has been acknowledged the queue is empty
                        // and the reception completes; an empty queue completes it on the first
                        // chunk.
                        State = ReceptionState.Complete;

                       
                    }
                }
                return responseOrMessage;
            }
        }

        public void AddOutgoingMessage(OutgoingMessage message)
        {
            lock (_door)
            {
                OutgoingMessages.Enqueue(message);
            }
        }


        public OutgoingMessage PeekOutgoingMessage()
        {
            lock (_door)
            {
                if (OutgoingMessages.Any())
                {
                    return OutgoingMessages.Peek();
                }
                return null;
            }
        }

        public string PeekUnfinishedMessage()
        {
            lock (_door)
            {
                if (CurrentMessage?.Raw != null)
                {
                    return CurrentMessage.Raw;
                }
                return null;
            }
        }

        public void ClearOutgoingMessages()
        {
            lock (_door)
            {
                OutgoingMessages.Clear();
            }
        }

        public bool EndsTransmission
        {
            get
            {
                lock (_door)
                {
                    return OutgoingMessages.Count == 0;
                }
            }
        }

        public virtual string EndOfTransmissionMessage
        {
            get
            {
                return null;
            }
        }

        public bool IsAcknowledgement(string str)
        {
            // This checks for an exact single character 0x06; AddString here relies on HL7
            // acknowledgement messages instead.
            return str == ((char)0x06).ToString();
        }

        /// <summary>
        /// Only messages that need a response are kept for resending. Dequeue throws on an empty
        /// queue.
        /// </summary>
        public OutgoingMessage RemoveCurrentOutgoingMessage()
        {
            lock (_door)
            {
                OutgoingMessage o = OutgoingMessages.Dequeue();
                if (o.RequiresResponse)
                {
                    TransmittedOutgoingMessages.Enqueue(o);
                }
                return o;
            }
        }

        /// <summary>
        /// Each call counts as a retry. Below the limit, kept sent messages are queued ahead of the
        /// unsent ones, so sent A and pending B give A, B. At the limit the queue is emptied and
        /// the reception fails.
        /// </summary>
        public void RestoreOutgoingMessages()
        {
            lock (_door)
            {
                CurrentRetries++;
                if (CurrentRetries >= MaxRetries)
                {
                    OutgoingMessages = new Queue<OutgoingMessage>();
                    State = ReceptionState.Failed;
                }
                else
                {
                    foreach (var o in OutgoingMessages)
                    {
                        TransmittedOutgoingMessages.Enqueue(o);
                    }
                    OutgoingMessages = new Queue<OutgoingMessage>(TransmittedOutgoingMessages);
                    TransmittedOutgoingMessages.Clear();
                }
            }
        }

        public IReceptionBase Fail(string message)
        {
            State = ReceptionState.Failed;
            return this;
        }
    }
}
