/*
 * Parsed patient for the text device; only Id is ever set, and the copy constructor takes nothing
 * from its argument.
 */
namespace FENRATRA.communication.messages.DiruiH100.Output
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
