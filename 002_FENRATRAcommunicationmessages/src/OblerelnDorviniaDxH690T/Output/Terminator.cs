using System.Linq;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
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
        /// terination codes
        /// </summary>
        public enum TerminationCodes
        {
            /// <summary>
            /// normal N
            /// </summary>
            N,
            /// <summary>
            /// Terminated-Informative T
            /// </summary>
            T,
            /// <summary>
            /// Terminated-Reserved R
            /// </summary>
            R,
            /// <summary>
            /// Terminated-System Error E
            /// </summary>
            E,
            /// <summary>
            /// Terminated-Information Clarification Request Q
            /// </summary>
            Q,
            /// <summary>
            /// Terminated-End of retransmission from Complaining Unit (temporary message) I
            /// </summary>
            I,
            /// <summary>
            /// Terminated-Refusal to send by creater-No information for Patient record F
            /// </summary>
            F
        }

        /// <summary>
        /// termination code
        /// </summary>
        public TerminationCodes TerminationCode { get; set; }
    }
}
