/*
 * Parses patient records of DorviniaDxH900 transmissions, taking the patient id from field 2 once
 * MessageBase has confirmed record type P. The DorviniaDxH900 ReceptionProcessor has no case for P
 * records, so it never calls this parser.
 */
using FENRATRA.communication.messages.DorviniaDxH900.Output;
using System;
using System.Diagnostics;
using Patient = FENRATRA.communication.messages.DorviniaDxH900.Output.Patient;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage()
        { }

        public PatientMessage(string rawMessage) : base(rawMessage)
        { }

        public PatientMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public PatientMessage(PatientData patient, int sequence)
        {
            Message = null;
        }

        public override Patient TryParse()
        {
            try
            {
                string[] segments = Message.Split('|');
                Patient base_output = base.TryParse();
                if (base_output == null || base_output.RecordTypeId != @"P")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                // For 2P|1|ABC the id is ABC; a record with fewer than three fields throws, and
                // TryParse returns null.
                base_output.Id = segments[2];
                return base_output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
