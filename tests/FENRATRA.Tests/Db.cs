using System.Configuration;
using FENRATRA.common;
using FENRATRA.Model;
using MySql.Data.MySqlClient;

// The program's parts share process-wide statics (current device, connection settings): one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FENRATRA.Tests
{
    /// <summary>
    /// Points DBModule at the laboratory database named in App.config. Every test that reaches
    /// DBModule calls Init first, because DBModule reads the settings once, in static initialisers.
    /// </summary>
    public static class Db
    {
        static Db()
        {
            DBdataManager.databaseconnect = new DBdata
            {
                Host = ConfigurationManager.AppSettings["DbServer"],
                UserName = ConfigurationManager.AppSettings["DbUser"],
                PassWord = ConfigurationManager.AppSettings["DbPassword"],
                DataBaseName = ConfigurationManager.AppSettings["DbName"]
            };
        }

        public static void Init()
        {
        }

        /// <summary>
        /// Runs one statement with the values as parameters @p0, @p1, ... and returns the first
        /// column of the first row (null for statements that return no rows).
        /// </summary>
        public static object Exec(string sql, params object[] values)
        {
            DBdata d = DBdataManager.databaseconnect;
            using (var conn = new MySqlConnection("server=" + d.Host + ";user id=" + d.UserName + ";password=" + d.PassWord + ";database=" + d.DataBaseName))
            {
                conn.Open();
                var command = new MySqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
