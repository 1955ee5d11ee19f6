namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() : base()
        {
        }

        public Terminator(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// The enum letters correspond to the terminator record's termination code field values.
        /// </summary>
        public TerminationCodes TerminationCode { get; set; }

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
