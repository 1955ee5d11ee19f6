namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
{
    /// <summary>
    /// PatientId comes from field 2 of the order record.
    /// </summary>
    public class Order : OutputBase
    {
        public Order() { }

        /// <summary>
        /// OutputBase constructor for base conversion
        /// </summary>
        /// <param name="other"></param>
        public Order(OutputBase other) : base()
        {
            // Only Sequence and RecordTypeId are copied. PatientId is left null.
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        /// <summary>
        /// Patient id
        /// </summary>
        public string PatientId { get; set; }
    }
}
