/*
 * Output object for a DxH900 terminator record. TerminationCode defaults to N, the first enum
 * member, until set; the copy constructor copies only Sequence and RecordTypeId.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() : base() { }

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
