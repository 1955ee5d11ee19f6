/*
 * Drives one reception: it feeds incoming text into Message instances and keeps the completed
 * ones. It then walks a queue of outgoing messages while counting replies. AddString is the single
 * entry point and holds a lock shared with the queue methods. In Listening it forwards input to
 * the current message; in Responding, input starting with 0x06 pops the head of the queue and
 * anything else counts a retry. Nothing here sets Responding; the public State setter is the only
 * way in. Sent messages that need a response are kept so RestoreOutgoingMessages can requeue them.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.protocols.ASTM_OB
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
        /// <summary>
        /// These two counters are shared by the reply handling in AddString and by
        /// RestoreOutgoingMessages. With the default limit of 3, the third failed reply or restore
        /// fails the reception.
        /// </summary>
        public int MaxRetries { get; set; } = 3;
        public int CurrentRetries { get; set; } = 0;

        /// <summary>
        /// AddString, EndsTransmission and every queue method lock this object, so input handling
        /// and queue changes from other threads do not interleave.
        /// </summary>
        private object _door = new object();

        /// <summary>
        /// This constructor leaves Messages null and State Initial; both are set on the first
        /// AddString call.
        /// </summary>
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

            // Every new message acknowledges completed queries and results even without the
            // continued terminator, because AcknowledgeEtx is true.
            return new Message() { AcknowledgeEtx = true };
        }


        public OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;

                // On the first call only, this switches to Listening and creates both the first
                // message and the list that collects finished ones.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage responseOrMessage = null;


                if (State == ReceptionState.Listening)
                {
                    // The message reply is wrapped even when it is null, so while listening the
                    // caller gets an OutgoingMessage object.
                    responseOrMessage = new OutgoingMessage(CurrentMessage.AddString(str), false, 0);
                    if (CurrentMessage is ITextMessage)
                    {
                        responseOrMessage.RemainingInput = ((ITextMessage)CurrentMessage).RemainingInput;
                    }
                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // A completed message is always valid here. It is logged through messageToLog,
                    // stored and replaced with a fresh one. Completion has already moved State to
                    // Processing, so no more input reaches the new message until State changes
                    // again.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;

                        Messages.Add(CurrentMessage);

                        CurrentMessage = GetNewMessage();


                    }
                }


                if (State == ReceptionState.Responding)
                {

                    // Any reply starting with 0x06 removes the head of the queue. Anything else
                    // adds a retry without removing it, so PeekOutgoingMessage offers the same
                    // head again.
                    if (IsAcknowledgement(str))
                    {
                        RemoveCurrentOutgoingMessage();
                    }
                    else
                    {
                        CurrentRetries++;
                    }

                    // At the limit the reply becomes EndOfTransmissionMessage, which is null
                    // unless a subclass overrides it, and the reception fails.
                    if (CurrentRetries >= MaxRetries)
                    {
                        responseOrMessage = new OutgoingMessage(EndOfTransmissionMessage, false, 0);
                        State = ReceptionState.Failed;
                    }
                    else
                    {
                        responseOrMessage = PeekOutgoingMessage();
                    }

                    // Reception can end with an ACK message only. If it ends with other string (a new order for the host), this must be splitted into many messages and processed until all are done
                    // May come in the form <ACK>R|42|^^^^GOT|51|mmol%mg|0^0
                    if (EndsTransmission && State == ReceptionState.Responding)
                    {
                        // This is reached when the queue is empty after the reply. For example,
                        // with input of 0x06 followed by "R|42|..." and the last queued message
                        // just removed, the reception completes. The text after the first
                        // character is then handed back as RemainingInput.
                        State = ReceptionState.Complete;

                        // The leftover is split off only when the input is non-null, is not the
                        // lone acknowledgement character and is longer than one character.
                        if (str != null && !IsOnlyAcknowledgement(str) && str.Length > 1)
                        {
                            responseOrMessage = new OutgoingMessage()
                            {
                                RemainingInput = str.Substring(1)
                            };
                            
                        }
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
                    // Reports true when nothing is left to send, including before anything has
                    // been queued.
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
            // Only the first character is checked, so 0x06 followed by more text still counts as
            // an acknowledgement.
            return str != null && str.StartsWith(((char)0x06).ToString());
        }

        public bool IsOnlyAcknowledgement(string str)
        {
            return str == ((char)0x06).ToString() ;
        }

        /// <summary>
        /// Dequeue throws InvalidOperationException on an empty queue, so call this only while a
        /// message is queued. Messages that need no response are dropped after sending and are not
        /// resent.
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
        /// Each call counts as a retry. Below the limit, the queue is rebuilt with the kept sent
        /// messages first and the unsent ones after, in order: for example, sent A and pending B
        /// and C give A, B, C. At the limit the queue is emptied and the reception fails.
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

        /// <summary>
        /// Sets Failed without taking the lock and returns this instance.
        /// </summary>
        public IReceptionBase Fail(string message)
        {
            State = ReceptionState.Failed;
            return this;
        }
    }
}
