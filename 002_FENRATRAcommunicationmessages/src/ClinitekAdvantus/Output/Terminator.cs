/*
 * Terminator record output with a single termination code.
 */
namespace FENRATRA.communication.messages.ClinitekAdvantus.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() { }

        public Terminator(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public TerminationCodes TerminationCode { get; set; }
        /// <summary>
        /// Members run 0 to 6 in declaration order, so an unset TerminationCode reads as N.
        /// </summary>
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
