/*
 * Reads a result record, tagged R. After the record letter is checked, the test code comes from
 * the fourth caret component of field 2, the value from the first component of field 3, and the
 * unit from field 4. There is no constructor for building one.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200
{
    public class ResultMessage : MessageBase<Output.Result>
    {
        public ResultMessage()
        {
        }

        public ResultMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public ResultMessage(MessageBase<Output.OutputBase> other)
            : base(other)
        {
        }

        public override Output.Result TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var response = base.TryParse();

               
                if (response == null || response.RecordTypeId != "R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                string manStr = parts[2];
                if(!String.IsNullOrEmpty(manStr))
                {
                    var manParts = manStr.Split('^');
                    // The code sits after three carets, as in "^^^GLU". A non-empty field with
                    // fewer than four components throws and gives null.
                    response.ManufacturerDefinedTestCode = manParts[3];
                }
                
                // Fields 3 and 4 are read even when field 2 was empty, so a line must have at
                // least five fields.
                response.ResultValue = parts[3].Split('^')[0];
                response.ResultMU = parts[4];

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
