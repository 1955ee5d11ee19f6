/*
 * Holds a patient id; both constructors leave Id unset, copying nothing from other.
 */
namespace FENRATRA.communication.messages.Uryxxon300.Output
{
    public class Patient : OutputBase
    {
        public Patient()
        {

        }

        public Patient(OutputBase other)
        {

        }

        public string Id { get; set; }
    }
}
