/*
 * Output record carrying a patient id on top of the message state it gets from OutputBase.
 */
namespace FENRATRA.communication.messages.DiagonCoagM.Output
{
    internal class Patient : OutputBase
    {
        public Patient() { }

        public Patient(OutputBase other)
        {
        }

        public string Id { get; set; }
    }
}
