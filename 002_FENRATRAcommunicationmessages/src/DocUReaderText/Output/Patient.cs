/*
 * Patient output of the text protocol, holding only the ID found by ExtractPatientId; the copy
 * constructor copies nothing.
 */
namespace FENRATRA.communication.messages.DocUReaderText.Output
{
    public class Patient:OutputBase
    {
        public Patient() { }

        public Patient(OutputBase other)
        {
        }

        public string Id { get; set; }
    }
}
