using FENRATRA.communication.messages.protocols.ASTM;


namespace FENRATRA.communication.messages.ErbaEC90.Output
{    
    public class Terminator : OutputBase
    {
        /// <summary>
        /// Member names match the single-letter codes in the L record so they can be parsed by
        /// name; N is the default.
        /// </summary>
        public enum TerminationCodes
        {
            N, //Normal termination
            T, //Timed out
            R, //Request information incomplete
            E, //No Tests were found
            Q, //Q-Bit not available
            I, //No instrument Availability
            F  //Ready/Waiting For order
        }
        public Terminator() : base() { }
        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }


        public TerminationCodes TerminationCode { get; set; }

      


    }
}
