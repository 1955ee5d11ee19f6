/*
 * Holds a parsed manufacturer record. ManufacturerMessage does not override TryParse, so
 * LogedInUser is left unset by it.
 */
namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class Manufacturer : OutputBase
    {
        public Manufacturer() : base()
        {
        }

        public Manufacturer(OutputBase other) : this()
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string LogedInUser { get; set; }
    }
}
