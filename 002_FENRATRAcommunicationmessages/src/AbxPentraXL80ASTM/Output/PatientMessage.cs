/*
 * Turns one pipe-delimited record into a Patient by letting the inherited parser read the record
 * header, then rejecting anything whose RecordTypeId is not "P" and copying field 2 into Id. Every
 * failure, whether a wrong type, a null Message or too few fields, is printed to the debug output
 * and yields null rather than an exception.
 */
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM.Output
{
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage()
        {
        }

        public PatientMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public PatientMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public PatientMessage(PatientData patient, int sequence)
        {
            Message = null;
        }

        #region Methods

        public override Patient TryParse()
        {
            try
            {
                var messageParts = Message.Split('|');
                var output = base.TryParse();
                if (output == null || output.RecordTypeId != "P") throw new System.ArgumentException("RecordTypeId not matching interpreter!");
                output.Id = messageParts[2];
                return output;
            }
            catch (System.Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        } 

        #endregion
    }
}
