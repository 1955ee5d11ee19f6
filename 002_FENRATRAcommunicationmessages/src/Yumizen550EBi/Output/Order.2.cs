namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class Order : OutputBase
    {
        public Order() : base()
        {
        }

        public Order(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// This is read by the processor as the patient ID for every result in the reception.
        /// </summary>
        public string PatientId { get; set; }
    }
}
