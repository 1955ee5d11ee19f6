/*
 * Terminator record that closes a message with one termination code. The copying constructor takes
 * only the sequence number and record type id.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
{
    public class Terminator : OutputBase
    {
        public enum TerminationCodes { N, T, R, E, Q, I, F }

        public TerminationCodes TerminationCode { get; set; }

        public Terminator() { }

        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
}
