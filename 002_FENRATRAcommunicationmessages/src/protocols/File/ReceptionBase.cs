/*
 * Base for receptions that read whole messages from a text stream and hand any surplus text back
 * to the caller. Subclasses supply the message type through GetNewMessage and, if they send
 * anything, through AddOutgoingMessage; both throw NotSupportedException here. AddString creates
 * the first message on its first call and forwards input while Listening. When that message ends
 * the reception, it copies the message's leftover into RemainingInput and moves to Processing.
 * EndsTransmission is true unless overridden.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.protocols.File
{
    public class ReceptionBase : IReceptionBase, IReceptionWithRemainingInput
    {

        public ReceptionState State { get; set; } = ReceptionState.Initial;
        public List<IMessage> Messages { get; set; }
        public PatientData PatientData { get; set; }
        public int WaitBeforeSendingNext { get; set; } = 0;

        // Queue of outgoing messages to be sent
        protected Queue<OutgoingMessage> OutgoingMessages { get; set; } = new Queue<OutgoingMessage>();
        // Queue of outgoing messages already transmitted (for retries)
        private Queue<OutgoingMessage> TransmittedOutgoingMessages { get; set; } = new Queue<OutgoingMessage>();
        public int MaxRetries { get; set; } = 3;
        public int CurrentRetries { get; set; } = 0;

        /// <summary>
        /// The lock is protected so that subclasses overriding AddString, AddOutgoingMessage or
        /// EndsTransmission can lock the same object as the queue helpers.
        /// </summary>
        protected object _door = new object();

        public ReceptionBase()
        {
        }

        /// <summary>
        /// The reception starts in Processing with an empty list and the given id, so AddString
        /// returns null until State is changed.
        /// </summary>
        public ReceptionBase(string patientId)
        {
            Messages = new List<IMessage>();
            State = ReceptionState.Processing;
            PatientData = new PatientData()
            {
                ReceptionID = patientId
            };
        }

        public bool FollowedByAnother { get; set; }

        public bool SupportsRemainingInput
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// One message is created per reception on the first AddString call, and it is not replaced
        /// after it completes.
        /// </summary>
        public ITextMessage CurrentMessage { get; set; }

        /// <summary>
        /// To be implemented by the descendant class
        /// </summary>
        protected virtual ITextMessage GetNewMessage()
        {
            throw new System.NotSupportedException();
        }


        public virtual OutgoingMessage AddString(string str, out string messageToLog)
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

                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                        // The leftover is copied only when the message ends the reception, that
                        // is, when it is a valid full message. For example, a split of {msg,
                        // "Q|1"} leaves "Q|1" here for the caller.
                        RemainingInput = CurrentMessage.RemainingInput;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        // With RemainingInput set only above, the flag becomes true only for a
                        // valid message that has non-empty leftover.
                        FollowedByAnother = !string.IsNullOrEmpty(RemainingInput);
                    }

                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;

                        // CurrentMessage is typed as ITextMessage, so it is cast to IMessage for
                        // the list; it stays current after being stored.
                        Messages.Add((IMessage)CurrentMessage);
                    }
                }

                return responseOrMessage;
            }
        }

        public virtual void AddOutgoingMessage(OutgoingMessage message)
        {
            throw new System.NotSupportedException();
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

        public string RemainingInput { get; set; }

        public virtual bool EndsTransmission
        {
            get
            {
                lock (_door)
                {
                    // This is always true in this class, so callers see nothing left to send
                    // unless a subclass overrides it.
                    return true;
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
            // Only the exact single ACK character counts; ACK followed by more text does not.
            return str == ((char)Scsp.ASTM.ControlCharacter.ACK).ToString();
        }

        /// <summary>
        /// Every dequeued message is kept for a possible resend, whatever its RequiresResponse
        /// says. Dequeue throws on an empty queue.
        /// </summary>
        public OutgoingMessage RemoveCurrentOutgoingMessage()
        {
            lock (_door)
            {
                OutgoingMessage o = OutgoingMessages.Dequeue();
                TransmittedOutgoingMessages.Enqueue(o);
                return o;
            }
        }

        /// <summary>
        /// Each call is one retry. At the limit, the queue is replaced by a single message holding
        /// EndOfTransmissionMessage (null unless overridden) and the reception fails. Otherwise,
        /// sent messages are queued ahead of the unsent ones.
        /// </summary>
        public void RestoreOutgoingMessages()
        {
            lock (_door)
            {
                CurrentRetries++;
                if (CurrentRetries >= MaxRetries)
                {
                    OutgoingMessages = new Queue<OutgoingMessage>(
                        new List<OutgoingMessage>() {
                            new OutgoingMessage(EndOfTransmissionMessage, false, 0)
                        });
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
