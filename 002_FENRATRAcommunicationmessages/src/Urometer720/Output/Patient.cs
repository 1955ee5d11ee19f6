/*
 * Holds the patient id from a report header; its copy constructor copies nothing.
 */
namespace FENRATRA.communication.messages.Urometer720.Output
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
