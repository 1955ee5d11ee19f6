/*
 * Terminator record output holding a single termination code; when unset, the code is N, the first
 * member.
 */
namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() { }
        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public enum TerminationCodes
        {
            N, T, R, E, Q, I, F
        }

        public TerminationCodes TerminationCode { get; set; }
    }
}
