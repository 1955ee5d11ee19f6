/*
 * Output holding a patient id found in a text message. The constructor that takes another output
 * ignores it and leaves Id unset.
 */
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Laura.Output
{
    public class Patient : OutputBase
    {
        public Patient() { }

        public Patient(OutputBase other)
        {
        }

        public string Id { get; set; }
    }
}
