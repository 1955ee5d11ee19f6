namespace FENRATRA.communication.messages.BioRadD10.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() { }

        /// <summary>
        /// OutputBase constructor for base conversion
        /// </summary>
        /// <param name="other"></param>
        public Terminator(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        /// <summary>
        /// termination codes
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

        /// <summary>
        /// termination code
        /// </summary>
        public TerminationCodes TerminationCode { get; set; }
    }
}
