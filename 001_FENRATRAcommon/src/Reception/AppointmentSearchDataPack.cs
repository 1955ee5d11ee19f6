/*
 * Groups the text filters and date range of an appointment search into settable properties, with
 * no validation.
 */
using System;

namespace FENRATRA.common.Reception
{
    public class AppointmentSearchDataPack
    {
        public string  Name{ get; set; }
        public string Doctorname { get; set; }
        public string CNP { get; set; }
        public string CompanyName { get; set; }
        public string HarvestPoint { get; set; }
        public string SendingTicket { get; set; }
        /// <summary>
        /// Both dates stay DateTime.MinValue until set, and nothing here orders FromDate before
        /// ToDateDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDateDate { get; set; }

    }
}
