/*
 * Writes and parses the terminator record: the int constructor builds "{sequence}L|1|N", and
 * TryParse checks for record letter L before reading field 2 as a termination code.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        #region Constructors

        public TerminatorMessage() : base() { }

        public TerminatorMessage(int Sequence)
        {
            Message = String.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(String rawMessage) : base(rawMessage) { }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

        #endregion Constructors

        public override Terminator TryParse()
        {
            try
            {
                var split = Message.Split('|');

                Terminator result = base.TryParse();

                if (result == null || result.RecordTypeId != "L")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                Terminator.TerminationCodes terminationCode;
                // The field text is matched against the enum member names; for example, "N" gives
                // N. Unmatched text leaves TerminationCode unchanged, and a record with fewer than
                // three fields throws and yields null.
                if (Enum.TryParse<Terminator.TerminationCodes>(split[2], out terminationCode))
                {
                    result.TerminationCode = terminationCode;
                }

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
