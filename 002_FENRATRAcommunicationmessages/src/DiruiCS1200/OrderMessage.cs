/*
 * Builds and reads the order record, tagged O. The constructor writes the sequence, order number,
 * reception ID and test ID into a pipe line, with the test ID as the fourth caret component.
 * TryParse checks the record letter through MessageBase and takes the patient ID from field 2.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200
{
    public class OrderMessage : MessageBase<Output.Order>
    {
        public OrderMessage()
        {
        }

        public OrderMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<Output.OutputBase> other)
            : base(other)
        {
        }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // For example, sequence 3, order 1, reception "R1" and test "GLU" give
            // "3O|1|R1||^^^GLU^|N".
            string message = Sequence.ToString() + 'O' + "|" + orderNo.ToString() + '|' + receptionId + "||" + '^' + '^' + '^' + TestId + '^' + '|' + 'N';
            Message = message;
        }

        public override Output.Order TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var response = base.TryParse();

                if (response == null || response.RecordTypeId != "O")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Field 2 holds the reception ID written by the constructor; only its first caret
                // component becomes PatientId, and an empty field leaves PatientId unset.
                var patInfo = parts[2];
                if(!string.IsNullOrEmpty(patInfo)) 
                {
                    var patInfoParts = patInfo.Split('^');
                    response.PatientId = patInfoParts[0];
                }

                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
