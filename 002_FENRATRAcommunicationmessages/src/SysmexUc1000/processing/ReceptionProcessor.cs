/*
 * Turns a completed SysmexUc1000 reception into sixteen results. Process splits each full message
 * on commas, pads it to 24 fields, takes a patient number from field 3 and keeps the fields of the
 * last message. InterpretValue then turns fields 8 to 23 into a text or numeric value for each
 * fixed test code. Every result shares one patient id and DeviceId, and the reception is returned
 * as it was passed in.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using SimpleTCP;
using System.Windows.Forms;
using System.Data;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.SysmexUc1000.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
 public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        /// <summary>
        /// Both GetNewReception overloads hand out a fresh SysmexUc1000Reception on each call.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new SysmexUc1000Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new SysmexUc1000Reception();
        }
        
        /// <summary>
        /// Each field starts with a two-character prefix whose first character chooses the slot: 0
        /// puts the rest in txtVal, anything else puts it in numVal. The prefix is dropped and
        /// spaces are removed; - becomes NEGATIV and normal becomes NORMAL. For example, 0 - gives
        /// (NEGATIV, empty) and 1 5.5 gives (empty, 5.5). A null or one-character field gives two
        /// empty strings.
        /// </summary>
        private (string txtVal, string numVal) InterpretValue(string str)
        {
            (string txtVal, string numVal) value = default; 
            if (str == null || str.Length < 2)
            {
                value.txtVal = "";
                value.numVal = "";
                return value;
            }
            string interpretedResult = str.Remove(0, 2);
            interpretedResult = interpretedResult.Replace(" ","");

            if(interpretedResult == "-")
            {
                interpretedResult = "NEGATIV";
            }

            if (interpretedResult == "normal")
            {
                interpretedResult = "NORMAL";
            } 

            if (str.Substring(0, 1) == "0") {
                value.txtVal = interpretedResult;
                value.numVal = "";
            } 
            else {
                value.txtVal = "";
                value.numVal = interpretedResult;
            }

 
            return value;

        }

 /// <summary>
 /// Strips only the leading zeros, so 000123 becomes 123, while an all-zero id becomes an empty
 /// string.
 /// </summary>
 private string deleteFirstZerosFromID(string id){


     int numberofZeros = id.TakeWhile(x => x == '0').Count();
     string result = id.Substring(numberofZeros);
     return result;
 }

        /// <summary>
        /// Each full message replaces StringWithResult, so the results come from the last full
        /// message only, while patientId keeps the last value found in any message. With no full
        /// messages every field stays null and all sixteen results are empty under patient 0.
        /// </summary>
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var outputs = new List<IOutput>();

            string patientId = "0";
 

            
 List<ResultSaveItems> resultsToBeSaved = new List<ResultSaveItems>();
            string[] StringWithResult = new string[24];


            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m => {
                var rawContent = m.Content.Message;

                // Splitting with None keeps empty fields, so each value stays at its fixed comma
                // position.
                string[] splitContent = rawContent.Split(new[] { "," }, StringSplitOptions.None);
                if (splitContent.Length < StringWithResult.Length)
                {
                    // Padding to 24 with null entries lets the fixed reads of field 3 and fields 8
                    // to 23 work on short messages; longer messages keep their extra fields.
                    Array.Resize(ref splitContent, StringWithResult.Length);
                }
        
                // The null check covers padded entries. Every N is removed, then the leading
                // zeros, so N000456 gives 456; a field without an N leaves the earlier patient id
                // in place.
                if(splitContent[3] != null && splitContent[3].Contains("N")){
                    patientId = splitContent[3].Replace("N","");
                    patientId = deleteFirstZerosFromID(patientId);
                }
   StringWithResult = splitContent;
                
            

            });
           
            // From here fields 8 to 23 map in order to URO, BLD, BIL, KET, GLU, PRO, pH, NIT, LEU,
            // SG, CRE, ALB, P-C, A-C, SG-Refract and Color. Each result receives both the text and
            // the numeric value, one of which is empty.
            string txtResult = "";
            string numResult = "";

            (string txtVal, string numVal) = InterpretValue(StringWithResult[8]);
            txtResult = txtVal;
            numResult = numVal;
            results.Add(new ResultItem(patientId, "URO", txtResult, numResult, DeviceId));

            (string txtVal1, string numVal1) = InterpretValue(StringWithResult[9]);
            txtResult = txtVal1;
            numResult = numVal1;
            results.Add(new ResultItem(patientId, "BLD", txtResult, numResult, DeviceId));

            (string txtVal2, string numVal2) = InterpretValue(StringWithResult[10]);
            txtResult = txtVal2;
            numResult = numVal2;
            results.Add(new ResultItem(patientId, "BIL", txtResult, numResult, DeviceId));
            
            (string txtVal3, string numVal3) = InterpretValue(StringWithResult[11]);
            txtResult = txtVal3;
            numResult = numVal3;
            results.Add(new ResultItem(patientId, "KET", txtResult, numResult, DeviceId));

            (string txtVal4, string numVal4) = InterpretValue(StringWithResult[12]);
            txtResult = txtVal4;
            numResult = numVal4;
            results.Add(new ResultItem(patientId, "GLU", txtResult, numResult, DeviceId));

            (string txtVal5, string numVal5) = InterpretValue(StringWithResult[13]);
            txtResult = txtVal5;
            numResult = numVal5;
            results.Add(new ResultItem(patientId, "PRO", txtResult, numResult, DeviceId));

            (string txtVal6, string numVal6) = InterpretValue(StringWithResult[14]);
            txtResult = txtVal6;
            numResult = numVal6;
            results.Add(new ResultItem(patientId, "pH", txtResult, numResult, DeviceId));

            (string txtVal7, string numVal7) = InterpretValue(StringWithResult[15]);
            txtResult = txtVal7;
            numResult = numVal7;
            results.Add(new ResultItem(patientId, "NIT", txtResult, numResult, DeviceId));

            (string txtVal8, string numVal8) = InterpretValue(StringWithResult[16]);
            txtResult = txtVal8;
            numResult = numVal8;
            results.Add(new ResultItem(patientId, "LEU", txtResult, numResult, DeviceId));

            (string txtVal9, string numVal9) = InterpretValue(StringWithResult[17]);
            txtResult = txtVal9;
            numResult = numVal9;
            results.Add(new ResultItem(patientId, "SG", txtResult, numResult, DeviceId));

            (string txtVal10, string numVal10) = InterpretValue(StringWithResult[18]);
            txtResult = txtVal10;
            numResult = numVal10;
            results.Add(new ResultItem(patientId, "CRE", txtResult, numResult, DeviceId));

            (string txtVal11, string numVal11) = InterpretValue(StringWithResult[19]);
            txtResult = txtVal11;
            numResult = numVal11;
            results.Add(new ResultItem(patientId, "ALB", txtResult, numResult, DeviceId));

            (string txtVal12, string numVal12) = InterpretValue(StringWithResult[20]);
            txtResult = txtVal12;
            numResult = numVal12;
            results.Add(new ResultItem(patientId, "P-C", txtResult, numResult, DeviceId));

            (string txtVal13, string numVal13) = InterpretValue(StringWithResult[21]);
            txtResult = txtVal13;
            numResult = numVal13;
            results.Add(new ResultItem(patientId, "A-C", txtResult, numResult, DeviceId));

            (string txtVal14, string numVal14) = InterpretValue(StringWithResult[22]);
            txtResult = txtVal14;
            numResult = numVal14;
            results.Add(new ResultItem(patientId, "SG-Refract", txtResult, numResult, DeviceId));

            (string txtVal15, string numVal15) = InterpretValue(StringWithResult[23]);
            txtResult = txtVal15;
            numResult = numVal15;
            results.Add(new ResultItem(patientId, "Color", txtResult, numResult, DeviceId));

            return reception;
        }
    }
}
