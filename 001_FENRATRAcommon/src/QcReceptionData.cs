/*
 * Nested static holders share QC reception state program-wide: the current operation and reception
 * id, the chosen serum, the chosen device with its reception date, and the selected analyses; the
 * outer class only groups them.
 */
using System;

namespace FENRATRA.common
{
    public class QcReceptionData
    {
        public static class QCReceptionOperations
        {
            public static QCReceptionOperation ReceptionData { get; set; }
        }
        public class QCReceptionOperation
        {
            public string OperationType { get; set; }
            public int ReceptionId { get; set; }
        }

        public static class QCSerumDataDataManager
        {
            public static QCSerumDataPack SerumData { get; set; }
        }

        public class QCSerumDataPack
        {
            public string SerumID { get; set; } 
            public string SerumName { get; set; }
            public string SerumLot { get; set; }
        }

        public static class QCDeviceDataDataManager
        {
            public static QCDeviceDataPack DeviceData { get; set; }
        }

        public class QCDeviceDataPack
        {
            public string DeviceId { get; set; }
            public string DeviceName { get; set; }
            public string DeviceSerial { get; set; }
            public DateTime ReceptionDate { get; set; }
        }

        public static class QCAnalysisDataManager
        {
            /// <summary>
            /// Unlike the other holders, which start null, this one starts with empty totals, so
            /// analyses can be added at once.
            /// </summary>
            public static QCAnalysisTotals Data { get; set; } = new QCAnalysisTotals();
        }
    }
}
