/*
 * Builds and reads patient records. The PatientData constructor writes the patient line of a query
 * reply. TryParse checks for type P through the base parser before reading field 3 into Id.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() : base()
        {

        }
        public PatientMessage(string rawMessage) : base(rawMessage)
        {
        }

        public PatientMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public PatientMessage(PatientData patient, int sequence) :
            base()
        {
            var tmpFirst = patient.PatientFirstName.Truncate(12);
            var tmpLast = patient.PatientLastName.Truncate(12);

            // Sequence 2, Index 1, ReceptionID ABC and names F and L give "2P|1|ABC|||F^L^": the
            // index goes in field 1, the reception id in field 2 and the names in field 5.
            this.Message = $"{sequence}P|"
                + $"{patient.Index}|"
                + $"{patient.ReceptionID}|"
                + $"||{tmpFirst}^{tmpLast}^";
        }

        public override Patient TryParse()
        {
            try
            {
                var lines = this.Message.Split('|');
                var ret = base.TryParse();
                if (ret == null || ret.RecordTypeId != "P")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                // A record with fewer than four fields throws IndexOutOfRangeException here, and
                // the catch turns that into null.
                ret.Id = lines[3];
                return ret;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
