/*
 * Holds a parsed terminator record. TerminationCode stays at N, the first member, when the
 * record's code field names no member.
 */
namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class Terminator : OutputBase
    {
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

        public Terminator() : base()
        {
        }

        public Terminator(OutputBase other) : this()
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public TerminationCodes TerminationCode { get; set; }
    }
}
