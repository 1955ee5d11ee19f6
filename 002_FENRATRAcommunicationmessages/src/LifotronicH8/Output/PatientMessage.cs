/*
 * Parses patient ("P") records into Patient, taking Id from field 2 after the base parse confirms
 * the letter. The PatientData constructor writes no text, so it leaves Message null. Any
 * exception, including a null Message or a short line, is printed to debug output and returns
 * null.
 */
using FENRATRA.communication.messages.LifotronicH8;
using FENRATRA.communication.messages.LifotronicH8.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.LifotronicH8.Output
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() : base() { }

        public PatientMessage(string rawMessage) : base(rawMessage) { }

        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }

        public PatientMessage(PatientData patient, int sequence) : base()
        {
            this.Message = null;
        }

        public override Patient TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Patient output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "P"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Field 2 is copied as it is, so an empty field gives an empty Id rather than a
                // failure.
                output.Id = parts[2];

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);

                return null;
            }
        }
    }
}
