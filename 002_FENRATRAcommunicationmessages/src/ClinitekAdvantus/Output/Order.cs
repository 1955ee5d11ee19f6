/*
 * Order record output carrying only a patient id; the processor links results through Patient
 * records, not through Order.
 */
namespace FENRATRA.communication.messages.ClinitekAdvantus.Output
{
    public class Order : OutputBase
    {
        public Order() { }

        public Order(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public string PatientId { get; set; }
    }
}
