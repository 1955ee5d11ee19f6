namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    /// <summary>
    /// Fields common to every parsed ASTM record. Subclasses copy them from a base parse.
    /// </summary>
    public class OutputBase : FENRATRA.communication.messages.protocols.ASTM.IOutput
    {

        public int Sequence { get; set; }

        public string RecordTypeId { get; set; }

        public MessageState State { get; set; }

        /// <summary>
        /// This copies only the shared fields, the same as the subclass copy constructors.
        /// </summary>
        public void FromBase(FENRATRA.communication.messages.protocols.ASTM.IOutput other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
