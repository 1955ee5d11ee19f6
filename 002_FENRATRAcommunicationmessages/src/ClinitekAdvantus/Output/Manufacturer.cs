/*
 * Output type for a manufacturer record that adds only LogedInUser; the processor's switch has no
 * case that creates it.
 */
namespace FENRATRA.communication.messages.ClinitekAdvantus.Output
{
    public class Manufacturer : OutputBase
    {
        public Manufacturer() { }

        public Manufacturer(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string LogedInUser { get; set; }
    }
}
