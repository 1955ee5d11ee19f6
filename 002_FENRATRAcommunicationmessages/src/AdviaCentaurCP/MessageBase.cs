using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    /// <summary>
    /// Base parser for every record. The records are framed and numbered as Konelab's, so the
    /// framing and the sequence and type parse are Konelab's.
    /// </summary>
    public class MessageBase<T> : GenericMessageBase<T> where T : Output.OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            Message = new Konelab.MessageBase<Konelab.Output.OutputBase>(rawMessage).Message;
        }

        public MessageBase(MessageBase<Output.OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            Message = new Konelab.MessageBase<Konelab.Output.OutputBase>(row).Message;
        }

        /// <summary>
        /// Fills only Sequence and RecordTypeId; returns null when the base parse fails.
        /// </summary>
        public override T TryParse()
        {
            var parsed = new Konelab.MessageBase<Konelab.Output.OutputBase> { Message = Message }.TryParse();
            if (parsed == null)
                return null;

            var output = new T();
            output.FromBase(parsed);
            return output;
        }
    }
}
