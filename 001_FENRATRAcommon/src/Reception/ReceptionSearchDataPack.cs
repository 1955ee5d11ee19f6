/*
 * Groups the text filters, date range and print-state choices of a reception search into settable
 * properties that are not validated.
 */
using System;

namespace FENRATRA.common.Reception
{
    public class ReceptionSearchDataPack
    {
        public string  Name{ get; set; }
        public string Doctorname { get; set; }
        public string CNP { get; set; }
        public string CompanyName { get; set; }
        public string BarcodeID { get; set; }
        public string HarvestPoint { get; set; }
        public string SendingTicket { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDateDate { get; set; }
        /// <summary>
        /// All, Printed and NotPrinted are separate flags that all start false; nothing here keeps
        /// them mutually exclusive, so callers decide how a combination is read.
        /// </summary>
        public bool All { get; set; }
        public bool Printed { get; set; }
        public bool NotPrinted { get; set; } 
        public string ControlLot { get; set; }
        public string ControlDevice { get; set; }
        public string PropertyOf { get; set; }

    }
}
