/*
 * Runs one serial reception as a state machine guarded by a single lock. From Initial, the first
 * input switches to Listening, and received frames are collected until one ends the reception,
 * which moves it to Processing. In Responding, queued outgoing frames are sent one at a time. An
 * ACK byte moves the head frame to the transmitted queue, anything else counts a retry, and
 * reaching MaxRetries replaces the reply with EOT and fails the reception. Transmitted frames are
 * kept so RestoreOutgoingMessages can resend them in order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SimpleTCP;

namespace FENRATRA.communication.messages.protocols.ASTM
{
    internal class ReceptionBase : IReceptionBase
    {
        private MessageAttributes MessageAttributes;

        public ReceptionState State { get; set; } = ReceptionState.Initial;

        public int WaitBeforeSendingNext { get; set; } = 0;

        private Queue<OutgoingMessage> OutgoingMessages { get; set; } = new Queue<OutgoingMessage>();

        private Queue<OutgoingMessage> TransmittedOutgoingMessages { get; set; } = new Queue<OutgoingMessage>();

        /// <summary>
        /// Retry budget for the whole reception. CurrentRetries is not reset by an ACK, and both
        /// non-ACK replies and RestoreOutgoingMessages count against it.
        /// </summary>
        public int MaxRetries { get; set; } = 3;

        private object _door = new object();


        /// <summary>
        /// Messages stays null until the first AddString call creates it.
        /// </summary>
        public ReceptionBase(MessageAttributes attributes)
        {
            MessageAttributes = attributes;
        }

        /// <summary>
        /// Starts in Processing with an empty message list and PatientData keyed by the given id,
        /// so AddString ignores input until State becomes Responding.
        /// </summary>
        public ReceptionBase(string patientId, MessageAttributes attributes)
        {
            Messages = new List<IMessage>();
            State = ReceptionState.Processing;

            PatientData = new PatientData() { ReceptionID = patientId };

            MessageAttributes = attributes;
        }

        public bool FollowedByAnother { get; set; }


        public List<IMessage> Messages { get; set; }

        public PatientData PatientData { get; set; }

        public List<IOutput> ManualOutputs { get; set; }
        public int CurrentRetries { get; set; }
        public bool SupportsRemainingInput => false;

        private IMessage CurrentMessage { get; set; }

        private IMessage GetNewMessage()
        {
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

                OutgoingMessage messageWithoutChecksum = null;

                if (State == ReceptionState.Listening)
                {
                    messageWithoutChecksum = new OutgoingMessage(CurrentMessage.AddString(str));
                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // Every complete message is logged, valid or not, but only valid ones are
                    // kept. A fresh message then takes the next input.
                    if (CurrentMessage.State == MessageState.Complete)
                    {
                        messageToLog = CurrentMessage.Raw;
                        if (CurrentMessage.IsValid)
                        {
                            Messages.Add(CurrentMessage);
                        }

                        CurrentMessage = GetNewMessage();
                    }
                }

                // A chunk that ends Listening has already set State to Processing, so it is not
                // also read as a reply here.
                if(State == ReceptionState.Responding)
                {                    
                    if(IsAcknowledgement(str))
                    {
                        RemoveCurrentOutgoingMessage();
                    }
                    else
                    {
                        CurrentRetries++;
                    }

                    // With MaxRetries at 3, a first non-ACK takes the count to 1 and resends the
                    // head frame, and a second takes it to 2. A third takes it to 3, which sends
                    // EOT and fails the reception.
                    if(CurrentRetries >= MaxRetries)
                    {
                        messageWithoutChecksum = new OutgoingMessage(EndOfTransmissionMessage);
                        State = ReceptionState.Failed;
                    }
                    else
                    {
                        // After an ACK this is the next frame, or null once the queue is empty.
                        messageWithoutChecksum = PeekOutgoingMessage();
                    }
                }

                return messageWithoutChecksum;
            }
        }

        public void AddOutgoingMessage(OutgoingMessage message)
        {
            lock (_door)
            {
                string messageToAdd = message.Message;

                var nonWrappableMessages = new[]
                {
                    '\x05'.ToString(),
                    '\x04'.ToString()
                };

                // ENQ and EOT go out as bare control bytes. Every other text is framed as STX,
                // text, CR and ETX, followed by the CalculateChecksumHex value over that framed
                // text, then CR LF.
                if (!nonWrappableMessages.Contains(messageToAdd))
                {
                    messageToAdd = $"{MessageAttributes.STXLabel}{messageToAdd}\r{MessageAttributes.ETXLabel}";
                    messageToAdd += $"{SerialCommunicationRow.CalculateChecksumHex(messageToAdd, false, true)}\r\n";
                }

                OutgoingMessages.Enqueue(new OutgoingMessage(messageToAdd, true));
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
                else
                {
                    return null;
                }
            }
        }

        public string PeekUnfinishedMessage()
        {
            lock (_door)
            {
                return CurrentMessage?.Raw;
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
                    // Peek throws when nothing is queued, so callers need a pending frame.
                    return OutgoingMessages.Peek().Message == '\x04'.ToString();
                }
            }
        }

        public virtual string EndOfTransmissionMessage => '\x04'.ToString();

        public bool IsAcknowledgement(string str)
        {
            return str == '\x06'.ToString();
        }

        public OutgoingMessage RemoveCurrentOutgoingMessage()
        {
            lock (_door)
            {
                // Requires a queued frame, because Dequeue throws on an empty queue.
                var result = OutgoingMessages.Dequeue();
                TransmittedOutgoingMessages.Enqueue(result);
                return result;
            }
        }

        public void RestoreOutgoingMessages()
        {
            lock (_door)
            {
                // Each restore uses up one retry; once the budget is spent, the queue is reduced
                // to a single EOT.
                CurrentRetries++;
                if(CurrentRetries >= MaxRetries)
                {
                    OutgoingMessages = new Queue<OutgoingMessage>(new List<OutgoingMessage> { new OutgoingMessage(EndOfTransmissionMessage) });
                    State = ReceptionState.Failed;
                    return;
                }

                // Unsent frames are appended after the sent ones, so with A and B sent and C
                // pending, the new queue is A, B, C.
                foreach (var message in OutgoingMessages)
                {
                    TransmittedOutgoingMessages.Enqueue(message);
                }

                OutgoingMessages = new Queue<OutgoingMessage>(TransmittedOutgoingMessages);
                TransmittedOutgoingMessages.Clear();
            }
        }

        public IReceptionBase Fail(string message)
        {
            // Sets Failed without taking the lock and returns this instance.
            State = ReceptionState.Failed;
            return this;
        }
    }
}
