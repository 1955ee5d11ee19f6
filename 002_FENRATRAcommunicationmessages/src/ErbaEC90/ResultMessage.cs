/*
 * Parses ErbaEC90 "OBX" result records split on '|' into Result objects.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.ErbaEC90
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() : base() { }
        public ResultMessage(string rawMessage) : base(rawMessage) { }
        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

       
        /// <summary>
        /// Reads the test code, value and unit from fields 4, 5 and 6. A record type other than
        /// "OBX" or fewer than seven fields throws inside the try, which prints the error to debug
        /// output and returns null.
        /// </summary>
        public override Result TryParse()
        {
            try
            {
                var parts = this.Message.Split('|');
                var result = base.TryParse();
                if (result == null || result.RecordTypeId != "OBX")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                result.ManufacturerDefinedTestCode = parts[4];
     
                result.ResultValue = parts[5];
                result.ResultMU = parts[6];
             
                return result;
            }
            catch (Exception ex)
            {

                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
