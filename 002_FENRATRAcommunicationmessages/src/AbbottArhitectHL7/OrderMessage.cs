/*
 * Builds the HL7 DSR^Q03 reply that answers a sample query with patient demographics and the tests
 * to run. The four-argument constructor writes MSH, MSA, ERR and QAK segments and copies the
 * query's QRD line unchanged. It then adds 28 numbered DSP lines that carry name, birth date, sex,
 * reception id and specimen type in fixed slots, followed by one DSP line per test code. The text
 * is framed by the MLLP start byte 0x0B and the end byte 0x1C. The other constructors only store a
 * raw message for the inherited parse.
 */
using System;
using System.Collections.Generic;
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;

namespace FENRATRA.communication.messages.AbbottArhitectHL7
{
    /// <summary>  
    /// Order Acknowledge Message
    ///  DSR
    /// </summary>
    public class OrderMessage : MessageBase<Order>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";


        public OrderMessage()
        {
        }

        public OrderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public OrderMessage(PatientData patient, Query query, List<string> codeList, string pt4Script)
        {
            {
                string psn = patient.PatientFirstName + " " + patient.PatientLastName;
                // The birth date is written as yyyyMMdd followed by six zeros for the time, so 5
                // March 1980 becomes 19800305000000.
                string pdoB = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00") + "000000";
                
                var psex = "";

                // Any value other than 'M', including null or empty, is sent as 'F'.
                if (patient.PatientSex == "M")
                    psex = "M";
                else
                    psex = "F";

                {
                    // pt4Script must hold integer text, because Convert.ToInt32 throws on other
                    // text and turns null into 0. The number is cast to SpecimenTypes and its name
                    // goes into DSP 26, so 1 gives 'Serum' and 5 gives 'WholeBlood'. A number with
                    // no enum member, such as 0 or 7, is printed as digits.
                    var test = (Order.SpecimenTypes)Convert.ToInt32(pt4Script);

                    // MSH-10 and MSA-2 reuse the query's control id, and the QRD line is the
                    // query's own, so the reply refers back to the same request.
                    Message = $"{'\x0B'}MSH|^~\\&|Mindray|ZennoNor|||{DateTime.Now.ToString(DateFormatPattern)}||DSR^Q03|{query.MessageControlId}|P|2.3.1||||||ASCII|||\r" +
                              $"MSA|AA|{query.MessageControlId}|Message Accepted|||0|\r" +
                              "ERR|0|\r" +
                              "QAK|SR|OK|\r" + query.QrdString + "\r" +
                              "QRF||||||RCT|COR|ALL||\r" +
                              "DSP|1|||||\r" +
                              "DSP|2|||||\r" +
                              "DSP|3||" + psn + "|||\r" +
                              "DSP|4||" + pdoB + "|||\r" +
                              "DSP|5||" + psex + "|||\r" +
                              "DSP|6|||||\r" +
                              "DSP|7|||||\r" +
                              "DSP|8|||||\r" +
                              "DSP|9|||||\r" +
                              "DSP|10|||||\r" +
                              "DSP|11|||||\r" +
                              "DSP|12|||||\r" +
                              "DSP|13|||||\r" +
                              "DSP|14|||||\r" +
                              "DSP|15|||||\r" +
                              "DSP|16|||||\r" +
                              "DSP|17|||||\r" +
                              "DSP|18|||||\r" +
                              "DSP|19|||||\r" +
                              "DSP|20|||||\r" +
                              "DSP|21||" + patient.ReceptionID + "|||\r" +
                              "DSP|22|||||\r" +
                              "DSP|23|||||\r" +
                              "DSP|24|||||\r" +
                              "DSP|25|||||\r" +
                              "DSP|26||" + test.ToString() + "|||\r" +
                              "DSP|27||Mindray|||\r" +
                              "DSP|28|||||\r";

                    // Test lines continue the numbering after the 28 fixed slots. With codes A and
                    // B this gives DSP|29||A^^^ and DSP|30||B^^^, and an empty list adds no lines.
                    int rowNumber = 29;
                    codeList.ForEach(code => {
                        Message = Message +
                            string.Format(
                                "DSP|{0}||{1}^^^|||\r",
                                rowNumber++,
                                code
                            );
                    });
                    // DSC closes the data, then the end-block byte and a carriage return finish
                    // the MLLP frame.
                    Message = Message + "DSC||\r" +
 $"{'\x1C'}\r";
                }
            }
        }
    }

    }
