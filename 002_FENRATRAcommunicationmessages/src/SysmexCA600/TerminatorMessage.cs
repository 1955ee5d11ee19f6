/*
 * Builds and parses terminator records. Parsing accepts only L records and reads the termination
 * code from the third pipe field, leaving it at N when Enum.TryParse fails; errors yield null.
 */
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.SysmexCA600
{
    public class TerminatorMessage : MessageBase<Output.Terminator>
    {
        public TerminatorMessage() : base() { }
        public TerminatorMessage(int Sequence)
        {
            // E.g. Sequence 3 gives "3L|1|N", with N as the termination code.
            Message = string.Format("{0}L|1|N", Sequence);
        }
        public TerminatorMessage(string rawMessage) : base(rawMessage) { }
        public TerminatorMessage(MessageBase<Output.OutputBase> other) : base(other) { }

        public override Output.Terminator TryParse()
        {
            try
            {
                var chunks = Message.Split('|');

                Output.Terminator result = base.TryParse();
                if (result == null || result.RecordTypeId != "L")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                Output.Terminator.TerminationCodes terminationCode;
                // A missing third field throws, so a bare "3L|1" parses to null.
                if (Enum.TryParse(chunks[2], out terminationCode))
                    result.TerminationCode = terminationCode;

                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
