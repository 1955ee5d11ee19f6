/*
 * Holds the patient identifier read from a report's "No." line.
 */
namespace FENRATRA.communication.messages.ReactifU100.Output
{
    public class Patient : OutputBase
    {
        public Patient() { }

        public Patient(OutputBase other) { }

        public string Id { get; set; }
    }
}
