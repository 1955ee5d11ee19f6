/*
 * Builds and parses ErbaEC90 "L" terminator records split on '|'.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.ErbaEC90
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage() : base() { }

        /// <summary>
        /// Sequence 3 produces "3L|1|N", a normal termination.
        /// </summary>
        public TerminatorMessage(int Sequence)
        {
            this.Message = string.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage) { }
        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }
        
        /// <summary>
        /// Field 2 is parsed into TerminationCode; an unrecognised code leaves the default N.
        /// Enum.TryParse also accepts numeric text, so "1" gives T. A wrong record type or missing
        /// field returns null.
        /// </summary>
        public override Terminator TryParse()
        {
            try
            {
                var parts = this.Message.Split('|');
                var terminator = base.TryParse();
                if (terminator == null || terminator.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                Terminator.TerminationCodes code;
                if (Enum.TryParse<Terminator.TerminationCodes>(parts[2], out code))
                {
                    terminator.TerminationCode = code;
                }
              
                return terminator;
            }
            catch (Exception ex)
            {

                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
