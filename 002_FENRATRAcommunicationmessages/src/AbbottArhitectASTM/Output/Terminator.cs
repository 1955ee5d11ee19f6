/*
 * Terminator record data. TerminationCode defaults to N, the zero member, and keeps it when
 * TerminatorMessage.TryParse cannot read field 2 as a member name or number.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() : base()
        {
        }

        public Terminator(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public TerminationCodes TerminationCode { get; set; }
        public enum TerminationCodes
        {
            N,
            T,
            R,
            E,
            Q,
            I,
            F
        }
    }
}
