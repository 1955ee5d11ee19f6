/*
 * Parses an incoming query. The base parse supplies the type and control id. The second
 * carriage-return-separated segment is then kept whole as QrdString, and its ninth pipe field
 * becomes PatientId, which ReceptionProcessor passes on to look up the order.
 */
using FENRATRA.communication.messages.YhloiFlash1200.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.YhloiFlash1200
{
        public class QueryMessage : MessageBase<Query>
        {
            public const string DateFormatPattern = "yyyyMMddHHmmss";

            public QueryMessage() : base()
            {
            }

            public QueryMessage(string rawMessage) : base(rawMessage)
            {
            }

            public override Query TryParse()
            {
                try
                {
                    var msh = this.Message.Split('|');

                    var r = base.TryParse();

                    var qrd = this.Message.Split('\r');

                    // Split always returns at least one element, so a message without a carriage
                    // return reaches qrd[1] and throws. A null base result also throws on the
                    // assignment, and both cases end in the catch returning null.
                    if ((qrd.Length > 0))
                    {
                        r.QrdString = qrd[1];
                        r.PatientId = qrd[1].Split('|')[8];
                    }

                    return r;
                }
                catch (Exception e)
                {
                    Debug.Print(e.Message);
                    return null;
                }
            }
        }
}
