/*
 * Writes host query records. Its TryParse returns null, so a received query line adds a null entry
 * to the processor's outputs.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage() { }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        public QueryMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Query TryParse()
        {
            return null;
        }

        public QueryMessage(string receptionId, int Sequence)
        {
            // The reception id follows a caret in field 2 and field 4 carries ^^^4; e.g. id 42 at
            // sequence 2 gives 2Q|1|^42||^^^4.
            this.Message = $"{Sequence}Q|1|^{receptionId}||^^^4";
        }
    }
}
