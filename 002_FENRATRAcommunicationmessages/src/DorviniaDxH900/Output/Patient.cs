/*
 * Output object for a DxH900 patient record; the copy constructor copies Sequence and RecordTypeId
 * and leaves Id null.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class Patient : OutputBase
    {
        public Patient() : base() { }

        public Patient(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public String Id { get; set; }
    }
}
