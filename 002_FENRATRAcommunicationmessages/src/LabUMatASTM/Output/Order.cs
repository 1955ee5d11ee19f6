/*
 * Holds a parsed order record. OrderMessage fills PatientId, and the processor uses it to label
 * the results that follow.
 */
namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class Order : OutputBase
    {
        public Order() : base()
        {
        }

        public Order(OutputBase other) : this()
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string PatientId { get; set; }
    }
}
