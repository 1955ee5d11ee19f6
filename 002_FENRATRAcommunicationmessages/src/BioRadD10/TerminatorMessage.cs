/*
 * Writes and reads terminator records. The numbered constructor emits a termination line with code
 * N. TryParse maps field 2 to a TerminationCodes member once the base parser confirms record type
 * L.
 */
using FENRATRA.communication.messages.BioRadD10.Output;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage() { }
        public TerminatorMessage(int Sequence)
        {
            // E.g. sequence 3 gives 3L|1|N, and the N in field 2 is what TryParse reads back.
            Message = $"{Sequence}L|1|N";
        }
        public TerminatorMessage(string rawMessage) : base(rawMessage) { }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Terminator TryParse()
        {
            try
            {
                string[] parts = this.Message.Split('|');
                Terminator baseMessage = base.TryParse();
                if (baseMessage == null || baseMessage.RecordTypeId != "L") throw new System.ArgumentException($"RecordTypeId not matching interpreter!");

                // An unknown code leaves TerminationCode at its default; Enum.TryParse also
                // accepts numeric text, and a line with fewer than three fields throws, which
                // yields null.
                if (System.Enum.TryParse(parts[2], out Terminator.TerminationCodes termCode))
                {
                    baseMessage.TerminationCode = termCode;
                }

                return baseMessage;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
            }
            return null;
        }
    }
}
