/*
 * L record carrying a termination code. TerminatorMessage.TryParse fills TerminationCode with
 * Enum.TryParse, which accepts member names or numbers; when parsing fails, the code stays N, the
 * zero member.
 */
namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    public class Terminator : OutputBase
    {
        #region Public Constructors

        /// <summary>
        /// Constructor method for the Terminator class.
        /// </summary>
        public Terminator() { }

        /// <summary>
        /// Copies only sequence and record type; TerminationCode stays N.
        /// </summary>
        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion

        #region Public Properties

        public TerminationCodes TerminationCode { get; set; }
        #endregion

        #region Public Enums

        /// <summary>
        /// Represents the possible termination codes.
        /// </summary>
        public enum TerminationCodes
        {
            N = 0,
            T,
            R,
            E,
            Q,
            I,
            F
        }
        #endregion
    }
}
