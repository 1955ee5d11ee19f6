namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class Patient : OutputBase
    {
        public Patient() : base()
        {
        }

        /// <summary>
        /// Only the sequence and record type are copied; Id is filled later by the parser.
        /// </summary>
        public Patient(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string Id { get; set; }
    }
}
