using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
    public class Terminator : OutputBase
    {
        public Terminator() { }

        public Terminator(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// N is the first member, so an unparsed terminator reads as normal.
        /// </summary>
        public enum TerminationCodes
        {
            N, // normal
            T, // time out
            R, // request id unknown
            E, // last request in time
            Q, // no response
            I, // correct validation
            F  // processing interrupted
        }
        public TerminationCodes TerminationCode { get; set; }
    }
}
