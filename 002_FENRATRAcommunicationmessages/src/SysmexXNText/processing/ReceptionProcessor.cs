/*
 * Converts a finished SysmexXNText reception into 24 results. Process reads each full message as
 * fixed-width text, with a record type at offset 1 and a patient number at offset 33. For D2U
 * records it also reads the result fields, each scaled by ReadScaledValue into a decimal string.
 * Values from the last D2U record win, the reception is marked Complete, and one ResultItem per
 * test code is always added, with an empty value where nothing was read.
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

namespace FENRATRA.communication.messages.SysmexXNText.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
 public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new SysmexXNTextReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new SysmexXNTextReception();
        }

        // reads a fixed-width numeric field and scales it by the given divisor
        private static string ReadScaledValue(string content, int start, int length, decimal divisor)
        {
            // A blank or non-numeric field gives an empty value. For example, "0715"
            // / 100 gives 7.15.
            decimal parsed;
            // decimal.TryParse uses the current culture and accepts surrounding spaces and a sign,
            // so a padded field still parses. The caller's length check keeps Substring inside the
            // string.
            if (!decimal.TryParse(content.Substring(start, length), out parsed))
            {
                return "";
            }
            decimal value = parsed / divisor;
            // The number is formatted with the current culture, so the decimal separator follows
            // the machine settings.
            return value.ToString();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var outputs = new List<IOutput>();

            // Every test starts as an empty string, and that is what gets reported when no D2U
            // record supplies a value.
            string patientId = "0";
            string finalWbc = "";
            string finalRbc = "";
            string finalHgb = "";
            string finalHct = "";
            string finalMcv = "";
            string finalMchc = "";
            string finalMch = "";
            string finalPlt = "";
            string finalLymp = "";
            string finalNeup = "";
            string finalEop = "";
            string finalBasp = "";
            string finalMonop = "";
            string finalLym = "";
            string finalMono = "";
            string finalNeu = "";
            string finalEo = "";
            string finalBas = "";
            string finalRdvC = "";
            string finalRdvS = "";
            string finalPdw = "";
            string finalMpv = "";
            string finalPlcr = "";
            string finalPct = "";

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m => {
                var rawContent = m.Content.Message;
                // the record type and patient number fields end at offset 55
                if (rawContent == null || rawContent.Length < 55)
                {
                    return;
                }
                // Character 0 is skipped before the three-letter record type. Any message long
                // enough sets patientId, whatever its type, with all spaces removed from the 22
                // characters starting at offset 33.
                string recordType = rawContent.Substring(1, 3);
                patientId = rawContent.Substring(33, 22).Replace(" ", "");

                // the last result field of a D2U record ends at offset 210
                if (recordType == "D2U" && rawContent.Length >= 210)
                {
                    finalWbc = ReadScaledValue(rawContent, 56, 4, 100);
                    finalRbc = ReadScaledValue(rawContent, 61, 4, 100);
                    finalHgb = ReadScaledValue(rawContent, 66, 4, 10);
                    finalHct = ReadScaledValue(rawContent, 71, 4, 10);
                    finalMcv = ReadScaledValue(rawContent, 76, 4, 10);
                    finalMch = ReadScaledValue(rawContent, 81, 4, 10);
                    finalMchc = ReadScaledValue(rawContent, 86, 4, 10);
                    finalPlt = ReadScaledValue(rawContent, 91, 4, 1);
                    finalLymp = ReadScaledValue(rawContent, 96, 4, 10);
                    finalMonop = ReadScaledValue(rawContent, 101, 4, 10);
                    finalNeup = ReadScaledValue(rawContent, 106, 4, 10);
                    finalEop = ReadScaledValue(rawContent, 111, 4, 10);
                    finalBasp = ReadScaledValue(rawContent, 116, 4, 10);
                    finalLym = ReadScaledValue(rawContent, 121, 5, 100);
                    finalMono = ReadScaledValue(rawContent, 127, 5, 100);
                    finalNeu = ReadScaledValue(rawContent, 133, 5, 100);
                    finalEo = ReadScaledValue(rawContent, 139, 5, 100);
                    finalBas = ReadScaledValue(rawContent, 145, 5, 100);
                    finalRdvC = ReadScaledValue(rawContent, 151, 4, 10);
                    finalRdvS = ReadScaledValue(rawContent, 156, 4, 10);
                    finalPdw = ReadScaledValue(rawContent, 161, 4, 10);
                    finalMpv = ReadScaledValue(rawContent, 166, 4, 10);
                    finalPlcr = ReadScaledValue(rawContent, 171, 4, 10);
                    finalPct = ReadScaledValue(rawContent, 206, 4, 100);
                }
            });

            // The state is set before the list is built. The results follow a fixed order that
            // differs from the field order in places, for example MCHC before MCH, and each value
            // goes in the third argument with an empty fourth.
            reception.State = ReceptionState.Complete;
            results.Add(new ResultItem(patientId, "WBC", finalWbc, "", DeviceId));
            results.Add(new ResultItem(patientId, "RBC", finalRbc, "", DeviceId));
            results.Add(new ResultItem(patientId, "HGB", finalHgb, "", DeviceId));
            results.Add(new ResultItem(patientId, "HCT", finalHct, "", DeviceId));
            results.Add(new ResultItem(patientId, "MCV", finalMcv, "", DeviceId));
            results.Add(new ResultItem(patientId, "MCHC", finalMchc, "", DeviceId));
            results.Add(new ResultItem(patientId, "MCH", finalMch, "", DeviceId));
            results.Add(new ResultItem(patientId, "PLT", finalPlt, "", DeviceId));
            results.Add(new ResultItem(patientId, "LYM%", finalLymp, "", DeviceId));
            results.Add(new ResultItem(patientId, "MONO%", finalMonop, "", DeviceId));
            results.Add(new ResultItem(patientId, "NEU%", finalNeup, "", DeviceId));
            results.Add(new ResultItem(patientId, "EO%", finalEop, "", DeviceId));
            results.Add(new ResultItem(patientId, "BAS%", finalBasp, "", DeviceId));
            results.Add(new ResultItem(patientId, "LYM#", finalLym, "", DeviceId));
            results.Add(new ResultItem(patientId, "MONO#", finalMono, "", DeviceId));
            results.Add(new ResultItem(patientId, "NEU#", finalNeu, "", DeviceId));
            results.Add(new ResultItem(patientId, "EO#", finalEo, "", DeviceId));
            results.Add(new ResultItem(patientId, "BAS#", finalBas, "", DeviceId));
            results.Add(new ResultItem(patientId, "RDW-CV", finalRdvC, "", DeviceId));
            results.Add(new ResultItem(patientId, "RDW-SD", finalRdvS, "", DeviceId));
            results.Add(new ResultItem(patientId, "PDW", finalPdw, "", DeviceId));
            results.Add(new ResultItem(patientId, "MPV", finalMpv, "", DeviceId));
            results.Add(new ResultItem(patientId, "P-LCR", finalPlcr, "", DeviceId));
            results.Add(new ResultItem(patientId, "PCT", finalPct, "", DeviceId));
            return reception;
        }
    }
}
