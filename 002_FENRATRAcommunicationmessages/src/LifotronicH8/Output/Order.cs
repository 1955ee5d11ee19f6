/*
 * Order record data. The copy constructor takes only sequence and record type, so the order parser
 * must fill in PatientId.
 */
namespace FENRATRA.communication.messages.LifotronicH8.Output
{
    public class Order : OutputBase
    {
        public Order() : base() { }

        public Order(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string PatientId { get; set; }
    }
}
