/*
 * Output record that holds a patient Id; the copy constructor takes nothing from its argument.
 */
namespace FENRATRA.communication.messages.Mythic22.Output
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
