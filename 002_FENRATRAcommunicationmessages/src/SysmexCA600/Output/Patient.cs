/*
 * P record whose Id PatientMessage.TryParse takes from the third pipe field; the copy constructor
 * keeps only sequence and record type.
 */
namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    public class Patient : OutputBase
    {
        #region Public Constructors

        /// <summary>
        /// Constructor method for the Patient class.
        /// </summary>
        public Patient() { }

        public Patient(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion

        #region Public Properties
        public string Id { get; set; }
        #endregion
    }
}
