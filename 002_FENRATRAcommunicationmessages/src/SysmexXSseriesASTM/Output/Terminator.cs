/*
 * Terminator record output with its termination code letters. Enum.TryParse matches text against
 * these names, and an unset code defaults to N, the first member.
 */
namespace FENRATRA.communication.messages.SysmexXSseriesASTM.Output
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

        public Terminator()
        {
        }

        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public TerminationCodes TerminationCode { get; set; }
    }
}
