/*
 * Builds and reads the terminator record, tagged L. The constructor writes a fixed line, and
 * TryParse maps field 2 onto the TerminationCodes enum when it can.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200
{
    public class TerminatorMessage : MessageBase<Output.Terminator>
    {
        public TerminatorMessage()
        {
        }

        public TerminatorMessage(int Sequence)
        {
            // Sequence 4, for example, gives "4L|1|N".
            Message = string.Format("{0}L|1|N",
                Sequence);
        }

        public TerminatorMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public TerminatorMessage(MessageBase<Output.OutputBase> other)
            : base(other)
        {
        }

        public override Output.Terminator TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var response = base.TryParse();
                if (response == null || response.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                Output.Terminator.TerminationCodes tc;
                // Enum.TryParse accepts a member name or a number. Text that is neither leaves
                // TerminationCode as the new Terminator holds it, without failing the parse.
                if (Enum.TryParse(parts[2], out tc ))
                {
                    response.TerminationCode = tc;
                }

                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
