/*
 * Output record that holds a patient Id; the copy constructor ignores its argument.
 */
namespace FENRATRA.communication.messages.TosohHLC723GX.Output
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
