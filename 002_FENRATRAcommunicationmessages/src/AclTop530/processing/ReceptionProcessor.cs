/*
 * Interprets a finished text reception and produces either query replies or results. Process takes
 * the content of the last FullMessage in the reception. It sets the first message's type to query
 * or result according to the first record named Q or R, and then branches. For a query it collects
 * sample ids from the Q record and asks the OnQueryReceivedHandler subscriber for each sample's
 * patient data and test codes. It then queues ENQ, an order message and EOT for each sample. For a
 * result it pairs each R record with the sample id of the latest O record and returns ResultItems.
 */
using System;
using FENRATRA.communication.messages.protocols.MultipleBlockText;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.AclTop530.Output;

namespace FENRATRA.communication.messages.AclTop530.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        /// <summary>
        /// "HH" is the 24-hour clock, so afternoon timestamps keep their own hour values.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        /// <summary>
        /// Copied into every ResultItem produced from a result message.
        /// </summary>
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new AclTop530Reception();
        }

        /// <summary>
        /// Returns the same kind of reception as the parameterless overload.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new AclTop530Reception();
        }
        /// <summary>
        /// A subscriber must be attached before any query arrives, because the event is invoked
        /// directly and its return value supplies the patient data and test codes for each sample.
        /// </summary>
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var outgoingMessages = new List<IOutput>();

            // Stays '0' for any R record that comes before the first O record.
            string patientId = "0";
         string  ReceivedText = "";
            // If several FullMessage entries exist, ReceivedText ends up holding the content of
            // the last one. With none it stays empty, and the message type is not changed below.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m => {
                ReceivedText = m.Content.Message;
            });
            // The reception must hold at least one message, because this first message's Type is
            // overwritten and then switched on.
            var message = reception.Messages.FirstOrDefault();
           
            string[] messageTypeString = ReceivedText.Split('\r');
            // The first record named exactly Q or R decides the type, and records before it, such
            // as H, P or O, are passed over.
            foreach (string tmp in messageTypeString)
            {
                if (tmp.Contains("|"))
                {
                    string[] tmp2 = tmp.Split('|');
                    if (tmp2[0] == "Q")
                    {
                        message.Type = MessageType.FullQuery;
                        break;
                    }
                    else
                    {
                        if (tmp2[0] == "R")
                        {
                            message.Type = MessageType.FullResult;
                            break;
                        }
                    }
                }
            }
            // Any type other than query or result falls through with no reply and no results.
            switch (message.Type)
            {

                case MessageType.FullQuery:
                    string DeviceName = "";
                    string AppName = "";
                    List<string> patientIdList = new List<string>();
                    string[] messageElements = ReceivedText.Split('\r');

                    foreach (string messageElement in messageElements)
                    {
                        if (messageElement.Contains("|"))
                        {
                            string[] fields = messageElement.Split('|');

                            // Contains('H') also matches names with a prefix such as '1H'. Field 4
                            // is kept as DeviceName and field 9 as AppName, and the order header
                            // below writes them back into those same positions.
                            if (fields[0].Contains("H"))
                            {
                                DeviceName = fields[4];
                                AppName = fields[9];
                            }

                            if (fields[0] == "Q")
                            {
                                // For a field such as '^S1^S2', the non-empty parts S1 and S2
                                // become two ids with any '@' removed. A Q record whose field 2
                                // has no '^' ends the scan of the remaining records.
                                if (fields[2].Contains("^"))
                                {
                                    string[] samples = fields[2].Split('^');
                                    foreach (string sam in samples)
                                    {
                                        if (!string.IsNullOrEmpty(sam))
                                            patientIdList.Add(sam.Replace("@",""));
                                    }
                                }
                                else
                                    break;
                            }
                        }
                    }
                    // With no ids nothing is queued and the state stays unchanged.
                    if (patientIdList.Count > 0)
                    {
                        foreach (var PatientId in patientIdList)
                        {
                            // Each sample gets its own ENQ, order and EOT, queued in that order.
                            reception.AddOutgoingMessage(new OutgoingMessage("\x05"));
                            // OutgoingMessageId.MessageId counts up once per order and starts at 1
                            // when it is 0. Its value becomes field 2 of the header.
                            if (OutgoingMessageId.MessageId == 0)
                                OutgoingMessageId.MessageId = 1;
                            else
                                OutgoingMessageId.MessageId++;

                            int messageControlId = OutgoingMessageId.MessageId;
                            // The sample id is passed as both PatientId and BarcodeId.
                            var po = OnQueryReceivedHandler(new PatientDataForOrder() { PatientId = PatientId, BarcodeId = PatientId});
                            var psex = "";

                            // Any value other than 'M', including null or empty, is sent as 'F'.
                            if (po.PatientData.PatientSex == "M")
                                psex = "M";
                            else
                                psex = "F";

                            // The birth date is written as yyyyMMdd without a time, so 5 March
                            // 1980 gives 19800305. The year is not zero-padded.
                            var birthDate = po.PatientData.BirthDate.Year.ToString() + po.PatientData.BirthDate.Month.ToString("00") + po.PatientData.BirthDate.Day.ToString("00");
                            // The header begins with the literal text '[STX]' and frame digit 1
                            // rather than the STX byte. The patient record puts 'P_' in front of
                            // the sample id and sends the name as first^last.
                            string outgoingMessageStr = "[STX]" + "1" + @"H|@^\|" + messageControlId + "||"+ DeviceName +"|||||" + AppName + "||P|1394-97|" + DateTime.Now.ToString(DateFormatPattern) + "\rP|1||P_" + PatientId
                           + "||" + po.PatientData.PatientFirstName + "^" + po.PatientData.PatientLastName + "||" + birthDate + "|" + psex + "|||||" +
                "\r";

// O records are numbered from 1 again for each sample, one per test code, and each is stamped with
// the current time.
int rowNumber = 1;
                            foreach (var code in po.QuerryAnalysis.TestCodes)
                            {
                                outgoingMessageStr = outgoingMessageStr +
                                                    "O|" + (rowNumber++) +
                                                    @"|||^^^" + code + @"|R|"+ DateTime.Now.ToString(DateFormatPattern)+ "|||||A||||P||||||||||Q\r";
                            }
                            // The L|1|N trailer closes the order, matching the terminator that
                            // AclTop530Reception watches for.
                            outgoingMessageStr = outgoingMessageStr +
        "L|1|N\r";
                            reception.AddOutgoingMessage(new OutgoingMessage(outgoingMessageStr));
                            reception.AddOutgoingMessage(new OutgoingMessage("\x04", false, 0));
                        }
                        // Responding makes the reception send the queued messages one by one, each
                        // after the instrument acknowledges the previous one.
                        reception.State = ReceptionState.Responding;
                    }
                    break;

                case MessageType.FullResult:
                    string[] messageElements1 = ReceivedText.Split('\r');

                    foreach (string messageElement in messageElements1)
                    {
                        if (messageElement.Contains("|"))
                        {

                            string[] fields = messageElement.Split('|');

                            // An O record's field 2 becomes the sample id for the R records that
                            // follow it, until the next O record.
                            if (fields[0] == "O")
                            {
                                patientId = fields[2];
                            }

                            if (fields[0] == "R")
                            {
                                // For a test field '^^^GLU' with unit 'mg/dL', TestId becomes
                                // 'GLU(mg/dL)' and field 3 is the value. A test field with fewer
                                // than four '^' parts throws, and the exception leaves Process.
                                string[] testIdFields = fields[2].Split('^');
                                results.Add(new ResultItem() { PatientId = patientId, TestId = testIdFields[3] + "(" + fields[4] + ")", Result = fields[3], MeasuremenetUnit = fields[4], DeviceId = DeviceId });
                            }
                        }
                    }
                    break;
            }
            return reception;
        }
    }
}
