/*
 * Output type for a patient record; it adds only an Id to OutputBase.
 */
namespace FENRATRA.communication.messages.AclTop530.Output
{
    class Patient : OutputBase
    {
        public string Id { get; set; }

        public Patient()
        {
        }

        public Patient(OutputBase other)
        {
        }
    }
}
