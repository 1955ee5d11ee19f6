/*
 * Builds and parses terminator (L) records. The built form is the sequence digit and L, field 1
 * set to 1, and termination code N.
 */
using FENRATRA.communication.messages.SysmexXSseriesASTM.Output;
using System;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
        {

        }

        public TerminatorMessage(int Sequence)
        {
            Message = $"{Sequence}L|1|N";
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage) { }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Terminator TryParse()
        {
            try
            {
                string[] messageParts = Message.Split('|');
                Terminator terminatorBase = base.TryParse();

                if (terminatorBase == null || terminatorBase.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Enum.TryParse matches field 2 by member name, case-sensitively, and also accepts
                // numeric text. When it fails, TerminationCode keeps its default. A record with
                // fewer than three fields throws and parses to null.
                if (Enum.TryParse(messageParts[2], out Terminator.TerminationCodes terminationCode))
                {
                    terminatorBase.TerminationCode = terminationCode;
                }

                return terminatorBase;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
