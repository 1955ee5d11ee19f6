/*
 * DiruiH500 patient output; the processor fills only Id, taken from an "ID:" line.
 */
using FENRATRA.communication.messages.protocols.Text;


namespace FENRATRA.communication.messages.DiruiH500.Output
{
    public class Patient : OutputBase
    {
        public Patient() : base() { }
        public Patient(OutputBase other) : base() { }


        public string Id { get; set; }

    }
}
