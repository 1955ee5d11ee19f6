/*
 * Turns comma-separated result exports from the analyser into result items and answers patient
 * queries with order messages. Process reads each full message line by line: it takes the patient
 * column from the header row, and the test code, value, unit and limit from fixed columns of each
 * data row. It then handles the Query objects stored on the reception. An empty patient id yields
 * a header message; any other id loads the patient's data and test codes and queues one order
 * message per code. The reception ends as Responding when any query exists, and as Complete
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.Text;
using FENRATRA.communication.messages.MinividasCube.Output;
using FENRATRA.common;
using System.Diagnostics;
using FENRATRA.communication.messages;

namespace FENRATRA.communication.messages.MinividasCube.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval
        {
            get
            {
                return 10;
            }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return (IReceptionBase)new MinividasCubeReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return (IReceptionBase)new MinividasCubeReception(patientId);
        }

        IReceptionBase IReceptionProcessor.Process(
          IReceptionBase reception,
          out List<ResultItem> results)
        {
            var resultsList = new List<ResultItem>();
            // The cast means Process accepts only a MinividasCubeReception. A reception built
            // without a patient id has null ManualOutputs and is treated as having no queries.
            List<IOutput> source = ((MinividasCubeReception)reception).ManualOutputs ?? new List<IOutput>();
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
             {
                 var message = m.Content.Message;

                 // Lines are split on '\n' only, so a '\r' before it stays at the end of each
                 // line's last column.
                 var splitMsg = message.Split(new string[] { '\n'.ToString() }, StringSplitOptions.None);
                 // The header row names the column that holds the patient id.
                 var patientColumn = -1;

                 foreach (var half in splitMsg)
                 {
                     if (half.Contains("\"patientIdentifier\""))
                     {
                         patientColumn = Array.FindIndex(half.Split(','), c => c.Contains("\"patientIdentifier\""));
                     }

                     // A line counts as a data row only when it contains a comma and is not the
                     // header row.
                     if (!(!half.Contains("\"patientIdentifier\"") && half.Contains(",")))
                         continue;

                     // A data row needs at least eleven columns, or the index lookups throw.
                     // Column 5 gives the test code and column 6 the value, both with double
                     // quotes removed.
                     var starr = half.Split(',');

                     var resultItem = starr[5].Replace("\"", "");
                     var result = starr[6].Replace("\"", "");

                     string resMU = "";
                     string resLimit = "";
                     var date = starr[10];

                     // Column 9 may hold "unit|limit", e.g. "\"UI/ml|0.5\"" gives unit UI/ml and
                     // limit 0.5. Otherwise the whole column is taken as the unit, quotes
                     // removed.
                     if (starr[9].Contains("|"))
                     {
                         var spl = starr[9].Split('|');
                         resMU = spl[0].Replace("\"", ""); 
                         resLimit = spl[1].Replace("\"", "");
                     }
                     else
                     {
                         resMU = starr[9].Replace("\"", "");
                     }
                     // A data row that comes before any header row leaves patientColumn at -1, and
                     // this lookup then throws.
                     resultsList.Add(new ResultItem(starr[patientColumn].Replace("\"", ""), resultItem, result, resLimit, resMU, DeviceId));
                 }
             });

            // The out parameter is set here, before the query loop, because the failure path below
            // returns early and C# requires it to be set on every return.
            results = resultsList;


            if (source.Any(m => m is Query))
            {
                List<Query> list = source.Where(m => m is Query).Cast<Query>().ToList();
                foreach (Query query in list)
                {

                    string patientId = query.PatientId;
                    // An empty id gets a header message marked to clear pending output before it
                    // is sent, and no patient lookup is made.
                    if (patientId == "")
                    {
                        reception.AddOutgoingMessage(new OutgoingMessage(new HeaderMessage().Message, false, 0) { ClearOutputBeforeSending = true });
                        continue;
                    }

                    // The lookup gets the patient id, the current device's id and
                    // OnQueryReceivedHandler. A null answer fails the reception at once and skips
                    // any remaining queries.
                    var result = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder() { PatientId = patientId, AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId }, OnQueryReceivedHandler);
                    if (result == null)
                    {
                        reception.Fail("No patient data available!");
                        return reception;
                    }
                    
                    reception.PatientData = result.PatientData;

                    var testCodes = result.QuerryAnalysis.TestCodes;

                    // Queues one order message per test code, each built from the reception id and
                    // the patient data just stored on the reception.
                    testCodes.ForEach((System.Action<string>)(code => reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData.ReceptionID, reception.PatientData, code).Message, false, 0))));
                }
                // Responding is set after all queries are handled, even when no test codes
                // produced a message.
                reception.State = ReceptionState.Responding;
            }
            else
            {
                reception.State = ReceptionState.Complete;
            }
            return reception;
        }
    }
}
