/*
 * Manufacturer record; LogedInUser is the only field added to the sequence and record type it
 * inherits.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    public class Manufacturer : OutputBase
    {
        #region Public Properties
        public string LogedInUser { get; set; }
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// Constructor method for the Manufacturer class.
        /// </summary>
        public Manufacturer() { }

        /// <summary>
        /// Copies only Sequence and RecordTypeId; LogedInUser stays null.
        /// </summary>
        public Manufacturer(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion
    }
}
