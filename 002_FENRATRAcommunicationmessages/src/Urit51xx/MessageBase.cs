namespace FENRATRA.communication.messages.Urit51xx
{
    /// <summary>
    /// Reads the MSH control id. The header is the MindrayBC53xx one, so its base parse does the work.
    /// </summary>
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, protocols.HL7.IOutput, new()
    {
        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            Message = rawMessage;
        }

        /// <summary>
        /// Returns null when the header has fewer than ten fields.
        /// </summary>
        public override T TryParse()
        {
            var parsed = new MindrayBC53xx.MessageBase<MindrayBC53xx.Output.OutputBase>(Message).TryParse();
            if (parsed == null)
                return null;

            var output = new T();
            output.FromBase(parsed);
            return output;
        }
    }
}
