/*
 * Patient record data. Only sequence and record type carry over through the copy constructor, and
 * the patient parser sets Id.
 */
using FENRATRA.communication.messages.LifotronicH8;

namespace FENRATRA.communication.messages.LifotronicH8.Output
{
    public class Patient : OutputBase
    {
        public Patient() : base() { }

        public Patient(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string Id { get; set; }
    }
}
