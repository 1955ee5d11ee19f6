using System.Configuration;
using System.Data;
using System.Windows.Forms;
using FENRATRA.common;
using MySql.Data.MySqlClient;

namespace SmartCommunicator.Common
{
    /// <summary>
    /// DBModule's queries and scripts for SQL whose values travel as MySqlCommand parameters: the
    /// laboratory database from DBdataManager, the support-ticket database from the WebDb* settings.
    /// </summary>
    public static class ParameterizedDBModule
    {
        public static string ConnectionString
        {
            get
            {
                FENRATRA.Model.DBdata db = DBdataManager.databaseconnect;
                return "server=" + db.Host + ";user id=" + db.UserName + ";password=" + db.PassWord + ";database=" + db.DataBaseName;
            }
        }

        private static string WebConnectionString
        {
            get
            {
                return "server=" + ConfigurationManager.AppSettings["WebDbServer"] + ";user id=" + ConfigurationManager.AppSettings["WebDbUser"] +
                       ";password=" + ConfigurationManager.AppSettings["WebDbPassword"] + ";database=" + ConfigurationManager.AppSettings["WebDbName"];
            }
        }

        public static DataTable ExecuteQuery(string sqlSelect, params MySqlParameter[] parameters)
        {
            return Query(ConnectionString, sqlSelect, parameters);
        }

        public static string ExecuteScript(string sqlScript, params MySqlParameter[] parameters)
        {
            return Script(ConnectionString, sqlScript, parameters);
        }

        /// <summary>
        /// Like DBModule.ExecuteWebQuery, a failure is shown and an empty table returned.
        /// </summary>
        public static DataTable ExecuteWebQuery(string sqlSelect, params MySqlParameter[] parameters)
        {
            try
            {
                return Query(WebConnectionString, sqlSelect, parameters);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new DataTable();
            }
        }

        public static string ExecuteWebScript(string sqlScript, params MySqlParameter[] parameters)
        {
            return Script(WebConnectionString, sqlScript, parameters);
        }

        private static DataTable Query(string connectionString, string sqlSelect, MySqlParameter[] parameters)
        {
            DataTable dataTable = new DataTable();
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                MySqlCommand command = new MySqlCommand(sqlSelect, conn);
                command.Parameters.AddRange(parameters);
                using (MySqlDataReader dataReader = command.ExecuteReader())
                {
                    dataTable.Load(dataReader);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Returns null on success and the error text on failure, as DBModule.ExecuteScript does.
        /// </summary>
        private static string Script(string connectionString, string sqlScript, MySqlParameter[] parameters)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    MySqlCommand command = new MySqlCommand(sqlScript, conn);
                    command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
