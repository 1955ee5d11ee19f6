/*
 * Terminator record data with a termination code. The enum has seven members, 0 through 6, and N =
 * 0 is the value a record keeps when its code field does not parse.
 */
namespace FENRATRA.communication.messages.LifotronicH8.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() : base() { }

        public Terminator(OutputBase other): base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public Terminator.TerminationCodes TerminationCode { get; set; }

        public enum TerminationCodes
        {
            N = 0,
            T = 1,
            R = 2,
            E = 3,
            Q = 4,
            I = 5,
            F = 6
        }
    }
}
