/*
 * Holds a parsed terminator record: Sequence and RecordTypeId copied from another OutputBase, plus
 * a TerminationCode from a seven-member enum whose default is N.
 */
namespace FENRATRA.communication.messages.AbxPentraXL80ASTM.Output
{
    public class Terminator : OutputBase
    {
        public Terminator()
        {
        }

        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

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

        public TerminationCodes TerminationCode { get; set; }
    }
}
