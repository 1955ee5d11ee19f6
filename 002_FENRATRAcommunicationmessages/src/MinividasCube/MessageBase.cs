/*
 * Generic base for the quoted, comma-separated text messages, whose subclasses build Message
 * themselves. The copy constructor takes the other message's string, and TryParse returns
 * default(T), which is null because T is a class.
 */
using FENRATRA.communication.messages.MinividasCube.Output;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.MinividasCube
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        #region Constructors
        public MessageBase()
        { }

        public MessageBase(string rawMessage)
        {
        }

        public MessageBase(MessageBase<Output.OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
        }
        #endregion Constructors

        public override T TryParse()
        {
            return default(T);
        }
    }
}
