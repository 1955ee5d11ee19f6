/*
 * Defines the contract for one message inside a reception. Text is fed in through AddString, which
 * returns a string. The message reports its validity, whether it ends the reception or starts a
 * new one, its state and type, its parsed content and its raw text.
 */
namespace FENRATRA.communication
{
    public enum MessageState
    {
        Listening,
        Processing,
        Responding,
        Complete
    }

    public enum MessageType
    {
        Unknown,
        ENQ,
        FullMessage,
        EOT,
        EOTnENQ,
        FullQuery,
        FullResult,
        HL7ACK,
        HL7QCK,
        FullOrder,
        FullOrderFromHost,
        FullQueryFromHost,
        FullPatient,
        FullComment,
        FullLayout,
        FullTerminator,
        QR,
        QA,
        QE
    }

    public interface IMessage
    {
        string AddString(string str);
        bool EndsReception { get; }
        bool IsValid { get; }
        bool StartsNewReception { get; set; }
        MessageState State { get; set; }
        MessageType Type { get; set; }

        SerialCommunicationRow Content { get; set; }

        string Raw { get; }
    }
}
