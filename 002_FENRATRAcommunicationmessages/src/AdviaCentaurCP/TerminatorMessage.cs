/*
 * Builds and parses terminator records. The int constructor writes a normal-termination line such
 * as 3L|1|N for frame 3, and TryParse, after requiring RecordTypeId "L", reads field 2 as a
 * TerminationCodes letter.
 */
using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage() { }
        /// <summary>
        /// Builds a normal-termination record; Sequence is the caller's frame number modulo 8.
        /// </summary>
        public TerminatorMessage(int Sequence)
        {
            // Termination Record
            Message = $"{Sequence}L|1|N";
        }
        public TerminatorMessage(string rawMessage) : base(rawMessage) { }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Terminator TryParse()
        {
            try
            {
                var variableParts = Message.Split('|');
                var terminator = base.TryParse();

                // A record without field 2, such as 1L|1, throws on the next index and TryParse
                // returns null.
                if (terminator == null || terminator.RecordTypeId != "L") throw new ArgumentException("RecordTypeId not matching interpreter!");

                // An unknown code leaves TerminationCode at N, the enum's 0 value.
                if (Enum.TryParse(variableParts[2], out Terminator.TerminationCodes term)) 
                    terminator.TerminationCode = term;

                return terminator;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
