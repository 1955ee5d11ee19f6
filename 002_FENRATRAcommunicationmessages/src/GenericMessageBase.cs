/*
 * Base for message types that keep one raw text line and parse it into a typed record through
 * TryParse.
 */
namespace FENRATRA.communication.messages
{
    public abstract class GenericMessageBase<T>
    {
        public abstract T TryParse();

        protected GenericMessageBase() { }


        protected GenericMessageBase(string rawMessage)
        {
            Message = rawMessage;
        }

        public string Message { get; set; }
    }
}
