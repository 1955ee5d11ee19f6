/*
 * Builds and parses terminator (L) records. The sequence constructor writes a fixed line such as
 * 3L|1|N. TryParse checks the type through MessageBase and reads the termination code from field
 * 2. Any failure returns null.
 */
using FENRATRA.communication.messages.Konelab.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.Konelab
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
        {
        }

        public TerminatorMessage(int Sequence)
        {
            Message = String.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage)
        {
        }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Terminator TryParse()
        {
            try
            {
                var parts = Message.Split('|');

                var terminator = base.TryParse();

                if (terminator == null || terminator.RecordTypeId != "L")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");


                // A code that Enum.TryParse cannot match leaves TerminationCode at its default; a
                // line with fewer than three fields throws and returns null.
                if (Enum.TryParse<Terminator.TerminationCodes>(parts[2], out var terminationCode))
                    terminator.TerminationCode = terminationCode;

                return terminator;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
