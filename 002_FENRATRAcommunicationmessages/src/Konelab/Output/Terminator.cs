/*
 * Terminator record that closes a Konelab message block. An unset TerminationCode reads N, the
 * member with value 0; the copy constructor keeps only the sequence and record type.
 */
namespace FENRATRA.communication.messages.Konelab.Output
{
    public class Terminator:OutputBase
    {
        public enum TerminationCodes
        {
            N = 0,
            T = 1,
            R = 2,
            E = 3,
            Q = 4,
            I = 5,
            F = 6,
        }

        public Terminator() { }

        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public TerminationCodes TerminationCode { get; set; }
    }
}
