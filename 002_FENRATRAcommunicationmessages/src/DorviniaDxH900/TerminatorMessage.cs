/*
 * Builds and parses terminator records of DorviniaDxH900 transmissions; parsing reads the
 * termination code from field 2 after MessageBase has confirmed record type L.
 */
using FENRATRA.communication.messages.DorviniaDxH900.Output;
using System;
using System.Diagnostics;
using Terminator = FENRATRA.communication.messages.DorviniaDxH900.Output.Terminator;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
        { }
        public TerminatorMessage(int Sequence)
        {
            // Sequence 2 gives 2L|1|N, with 1 in field 1 and code N in field 2.
            Message = string.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage)
        { }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Terminator TryParse()
        {
            try
            {
                string[] segments = Message.Split('|');
                Terminator base_output = base.TryParse();
                if (base_output == null || base_output.RecordTypeId != @"L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Enum.TryParse matches member names case-sensitively and also accepts numbers, so
                // N gives N and 2 gives R; anything else leaves TerminationCode at N, member 0.
                if (Enum.TryParse(segments[2], out Terminator.TerminationCodes result))
                {
                    base_output.TerminationCode = result;
                }
                return base_output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
