/*
 * Parses an HL7 result message on top of the header parse. The text is split into CR-separated
 * segments; the first OBR segment supplies the patient id, and each OBX segment adds one item. Any
 * failure, including a null result from the header parse, is caught and yields null.
 */
using System;
using FENRATRA.communication.messages.MNChip.Output;

namespace FENRATRA.communication.messages.MNChip
{
    public class ResultMessage : MessageBase<Result>
    {
        #region Constructors
        public ResultMessage()
        { }

        public ResultMessage(string rawMessage) : base(rawMessage)
        { }

        public ResultMessage(MessageBase<Output.OutputBase> other) : base(other)
        { }


        #endregion Constructors

        public override Result TryParse()
        {
            try
            {
                var result = base.TryParse();

                var messages = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                result.MessageControlId = Message.Split('|')[9];

                foreach (var message in messages)
                {
                    if (message.Contains("|"))
                    {
                        var spMessage = message.Split('|');
                        if (spMessage[0] == "OBR")
                        {
                            // The segment name sits at index 0, so index n is field OBR-n. The
                            // loop stops at the first OBR; without one, PatientId stays "0".
                            result.PatientId = spMessage[3];
                            break;
                        }
                    }
                }

                foreach (var message in messages)
                {
                    if (message.Contains("|"))
                    {
                        var spMessage = message.Split('|');
                        if (spMessage[0] == "OBX")
                        {
                            // Fields 4, 5 and 6 become the test code, value and unit. An OBX
                            // segment with fewer than seven fields throws, which discards the
                            // whole result.
                            result.Items.Add(new Output.ResultItem
                            {
                                ManufacturerDefinedTestCode = spMessage[4],
                                ResultValue = spMessage[5],
                                ResultMU = spMessage[6]
                            });
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
