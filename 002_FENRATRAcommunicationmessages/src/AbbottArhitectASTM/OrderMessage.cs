/*
 * Builds and reads order records. The list constructor writes a sequence digit, an order number, a
 * reception id and a test list into one record. TryParse checks for type O through the base
 * parser, then reads the order number and field 2.
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage() : base()
        {
        }

        public OrderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public OrderMessage(string receptionId, int Sequence, List<string> TestIds, string probeType, int orderNo = 1) : base()
        {
            this.Message = $"{Sequence}O|{orderNo}|{receptionId}||";
            // Each test id becomes a ^^^ component, joined by a backslash: ids X and Y give
            // ^^^X\^^^Y, and an empty list leaves the field empty.
            this.Message += string.Join(@"\", TestIds.Select(t => $"^^^{t}"));
            this.Message += "|||||||N||||||||||||||Q";
        }
        public override Order TryParse()
        {
            try
            {
                var lines = this.Message.Split('|');
                var ret = base.TryParse();
                if (ret == null || ret.RecordTypeId != "O")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                var provisional = lines[1];
                if (!string.IsNullOrEmpty(provisional))
                {
                    // Empty or non-numeric text leaves OrderNo at its default of 1.
                    if (int.TryParse(provisional, out int tmp))
                    {
                        ret.OrderNo = tmp;
                    }
                }
                ret.PatientId = lines[2];
                return ret;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
