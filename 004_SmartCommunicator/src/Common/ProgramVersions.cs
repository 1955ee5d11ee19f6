using System;
using System.Data;
using FENRATRA.common;

namespace SmartCommunicator.Common
{
    /// <summary>
    /// The log-detail switches of b_settings (row 1). DetailedLog turns the detailed log on; the
    /// other four choose what the detailed log holds.
    /// </summary>
    public static class ProgramVersions
    {
        public static bool DetailedLog { get; set; }
        public static bool LogInsertScript { get; set; }
        public static bool ResultData { get; set; }
        public static bool ResultSelect { get; set; }
        public static bool ResultInsertScript { get; set; }

        /// <summary>
        /// Reads the switches from b_settings. While the settings row is missing, all are off.
        /// </summary>
        public static void Load()
        {
            string query = "SELECT `DETAILEDLOG`, `LOGINSERTSCRIPT`, `RESULTDATA`, `RESULTSELECT`, `RESULTINSERTSCRIPT` FROM `b_settings` WHERE `ID` = '1'";
            DataTable data = DBModule.ExecuteQuery(query);
            bool found = data.Rows.Count > 0;
            DetailedLog = found && Convert.ToBoolean(data.Rows[0]["DETAILEDLOG"]);
            LogInsertScript = found && Convert.ToBoolean(data.Rows[0]["LOGINSERTSCRIPT"]);
            ResultData = found && Convert.ToBoolean(data.Rows[0]["RESULTDATA"]);
            ResultSelect = found && Convert.ToBoolean(data.Rows[0]["RESULTSELECT"]);
            ResultInsertScript = found && Convert.ToBoolean(data.Rows[0]["RESULTINSERTSCRIPT"]);
        }
    }
}
