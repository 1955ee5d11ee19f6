namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
{
    /// <summary>
    /// Id comes from field 2 of the patient record.
    /// </summary>
    public class Patient : OutputBase
    {
        public Patient() { }

        /// <summary>
        /// OutputBase constructor for base conversion
        /// </summary>
        /// <param name="other"></param>
        public Patient(OutputBase other) : base()
        {
            // Only the prefix is copied, so Id stays null.
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        /// <summary>
        /// Patient Id
        /// </summary>
        public string Id { get; set; }
    }
}
