using System.Collections.Generic;

namespace FENRATRA.communication
{
    public enum ReceptionState
    {
        Initial,
        Listening,
        Processing,
        Responding,
        Complete,
        Failed,
        TimedOut
    }

    /// <summary>
    /// A reception session: the incoming messages, the outgoing messages queued as a response, and
    /// the retry counters.
    /// </summary>
    public interface IReceptionBase
    {
        int CurrentRetries { get; set; }
        bool EndsTransmission{ get; }
        bool FollowedByAnother { get; set; }
        int WaitBeforeSendingNext { get; set; }
        int MaxRetries { get; set; }
        List<IMessage> Messages { get; set; }
        PatientData PatientData { get; set; }
        ReceptionState State { get; set; }

        string EndOfTransmissionMessage { get; }        
        bool SupportsRemainingInput { get; }

        void AddOutgoingMessage(OutgoingMessage message);

        /// <summary>
        /// Adds received text and returns the outgoing message to send, if any. A line for the log
        /// is returned through the out parameter.
        /// </summary>
        OutgoingMessage AddString(string str, out string messageToLog);

        void ClearOutgoingMessages();

        /// <summary>
        /// The machine has failed to send back the ACK in
        /// time. Any more messages in this reception session
        /// would be unsuccessful.
        /// </summary>
        IReceptionBase Fail(string message);

        bool IsAcknowledgement(string str);

        /// <summary>
        /// Returns the next outgoing message without removing it. RemoveCurrentOutgoingMessage
        /// removes it.
        /// </summary>
        OutgoingMessage PeekOutgoingMessage();

        /// <summary>
        /// Peek the remaining unfinished message 
        /// of the reception, if possible.
        /// 
        /// return null if it can't. (Note: This works on  a case by case basis)
        /// </summary>
        string PeekUnfinishedMessage();

        OutgoingMessage RemoveCurrentOutgoingMessage();

        /// <summary>
        /// Brings the outgoing messages back for a resend. What it restores depends on the
        /// implementation.
        /// </summary>
        void RestoreOutgoingMessages();
    }
}
