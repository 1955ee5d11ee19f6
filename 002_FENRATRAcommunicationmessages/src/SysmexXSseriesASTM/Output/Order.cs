/*
 * Order record output. The copy constructor takes Sequence and RecordTypeId, and PatientId is set
 * separately.
 */
namespace FENRATRA.communication.messages.SysmexXSseriesASTM.Output
{
    public class Order : OutputBase
    {
        public Order()
        {
        }

        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string PatientId { get; set; }
    }
}
