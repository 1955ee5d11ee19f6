/*
 * Output record for the line that closes a transmission, holding one single-letter termination
 * code.
 */
namespace FENRATRA.communication.messages.DiruiCS1200.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() { }

        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public TerminationCodes TerminationCode { get; set; }

        /// <summary>
        /// N is member 0, so a Terminator whose code was never set reads as N.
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
