/*
 * Output object for a DxH900 manufacturer record: the base sequence and record type plus the
 * logged-in user, which the copy constructor leaves unset.
 */
using System;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class Manufacturer : OutputBase
    {
        public Manufacturer() : base() { }

        public Manufacturer(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public String LogedInUser { get; set; }
    }
}
