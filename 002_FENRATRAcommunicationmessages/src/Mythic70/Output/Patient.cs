/*
 * Text-protocol output that carries only a patient identifier string.
 */
namespace FENRATRA.communication.messages.Mythic70.Output
{
    public class Patient : OutputBase
    {
        public Patient() { }
        public Patient(OutputBase other) { }

        public string Id { get; set; }

    }
}
