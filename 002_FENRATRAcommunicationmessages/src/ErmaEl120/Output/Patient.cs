/*
 * Output holding a patient Id; the copying constructor ignores its argument and leaves Id unset.
 */
namespace FENRATRA.communication.messages.ErmaEl120.Output
{
    public class Patient : OutputBase
    {
        public Patient() { }
        public Patient(OutputBase other)
        {
            ;
        }

        public string Id { get; set; }
    }
}
