/*
 * Runs SQL against three MySQL databases: the laboratory database set up through DBdataManager, a
 * second one set up through SLDBdataManager, and a web database named in appSettings. Every method
 * builds a connection string, opens its own connection, runs one command and closes the connection
 * on its normal path. Query methods load all rows into a DataTable. Script methods run a non-query
 * and return null on success or the exception message on failure, with the generated id through an
 * out parameter. Laboratory and web settings are captured once in static fields, but
 * SLDBdataManager is read again on each call.
 */
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;

namespace FENRATRA.common
{
    public static class DBModule
    {
        /// <summary>
        /// Static initializers run once, when DBModule is first touched, so
        /// DBdataManager.databaseconnect must hold its values by then; later changes to it reach
        /// neither ConnectionString nor ExecuteQuery.
        /// </summary>
        private static string server = DBdataManager.databaseconnect.Host;
        private static string username = DBdataManager.databaseconnect.UserName;
        private static string password = DBdataManager.databaseconnect.PassWord;
        private static string database = DBdataManager.databaseconnect.DataBaseName;

        /// <summary>
        /// A missing appSettings key gives null, which the concatenations below turn into an empty
        /// value.
        /// </summary>
        private static string webserver = System.Configuration.ConfigurationManager.AppSettings["WebDbServer"];
        private static string webusername = System.Configuration.ConfigurationManager.AppSettings["WebDbUser"];
        private static string webpassword = System.Configuration.ConfigurationManager.AppSettings["WebDbPassword"];
        private static string webdatabase = System.Configuration.ConfigurationManager.AppSettings["WebDbName"];

        /// <summary>
        /// The laboratory database's connection, as ExecuteScript and the data adapters open it.
        /// </summary>
        public static string ConnectionString
        {
            // Built without the extra options ExecuteQuery appends, so SQL run through
            // ExecuteScript cannot use @name session variables that have no matching parameter.
            get { return "server=" + server + ";user id=" + username + ";password=" + password + ";database=" + database; }
        }

        public static DataTable ExecuteSmartLabsQuery(string sqlSelect)
        {
            // Read on every call, so a change to SLDBdataManager.databaseconnect takes effect on
            // the next query.
            string server = SLDBdataManager.databaseconnect.Host;
            string username = SLDBdataManager.databaseconnect.UserName;
            string password = SLDBdataManager.databaseconnect.PassWord;
            string database = SLDBdataManager.databaseconnect.DataBaseName;

            MySqlConnection conn = new MySqlConnection();
            MySqlCommand command = new MySqlCommand();
            DataTable dataTable = new DataTable();
            string connectionString;
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter();

            // Allow User Variables=True lets the text set and read @name session variables that
            // are not passed as parameters.
            connectionString = "server=" + server + ";user id=" + username + ";password=" + password + ";database=" + database + "; Allow User Variables=True";

            conn.ConnectionString = connectionString;
            conn.Open();

            command.Connection = conn;
            command.CommandText = sqlSelect;

            MySqlDataReader dataReader = command.ExecuteReader();

            // Load pulls every row into the table before the reader and connection close, so the
            // returned table no longer needs the database; an exception from opening or executing
            // reaches the caller.
            dataTable.Load(dataReader);
            dataReader.Close();
            conn.Close();

            return dataTable;
        }


        public static DataTable ExecuteQuery(string sqlSelect, params MySqlParameter[] parameters)
        {
            MySqlConnection conn = new MySqlConnection();
            MySqlCommand command = new MySqlCommand();
            DataTable dataTable = new DataTable();
            string connectionString;
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter();

            // Besides user variables, convert zero datetime=True makes zero MySQL dates load as
            // DateTime.MinValue instead of failing during Load.
            connectionString = "server=" + server + ";user id=" + username + ";password=" + password + ";database=" + database + "; Allow User Variables=True; convert zero datetime=True";

            conn.ConnectionString = connectionString;
            conn.Open();

            command.Connection = conn;
            command.CommandText = sqlSelect;
            // Values are matched by name to the @ placeholders in sqlSelect; with no parameters
            // passed the text runs as written.
            command.Parameters.AddRange(parameters);

            MySqlDataReader dataReader = command.ExecuteReader();

            dataTable.Load(dataReader);
            dataReader.Close();
            conn.Close();

            return dataTable;
        }


        public static string ExecuteScript(string sqlScript, params MySqlParameter[] parameters)
        {
            // For callers that only need the null-or-message result; the generated id is dropped.
            return ExecuteScript(sqlScript, out long dummy, parameters);
        }
        public static string ExecuteScript(string sqlScript, out long lastInsertedId, params MySqlParameter[] parameters)
        {
            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = ConnectionString;
            // Opened before the try, so a failure to connect throws to the caller; only errors of
            // the statement itself come back as a message.
            conn.Open();
            MySqlCommand command = conn.CreateCommand();
            command.CommandText = sqlScript;
            command.Parameters.AddRange(parameters);

            try
            {
                command.ExecuteNonQuery();
                // The auto-increment id produced by an insert this command ran; it carries meaning
                // only when the script inserted such a row.
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (System.Exception ex)
            {
                lastInsertedId = 0;
                // Any exception from the statement becomes the return value with the id set to 0;
                // the finally block closes the connection on both paths.
                return ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }

        public static DataTable ExecuteWebQuery(string sqlSelect, params MySqlParameter[] parameters)
        {
            MySqlConnection conn = new MySqlConnection();
            MySqlCommand command = new MySqlCommand();
            DataTable dataTable = new DataTable();
            string connectionString;
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter();

            try
            {
                connectionString = "server=" + webserver + ";user id=" + webusername + ";password=" + webpassword + ";database=" + webdatabase;

                conn.ConnectionString = connectionString;
                conn.Open();

                command.Connection = conn;
                command.CommandText = sqlSelect;
                command.Parameters.AddRange(parameters);

                MySqlDataReader dataReader = command.ExecuteReader();

                dataTable.Load(dataReader);
                dataReader.Close();
                conn.Close();
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the caller gets the table as
                // it stands: empty when the failure came before Load, the same as for a query with
                // no rows.
                MessageBox.Show(ex.Message);
            }

            return dataTable;
        }


        public static string ExecuteSmartLabsScript(string sqlScript)
        {
            // This pair accepts no MySqlParameter values; the script runs exactly as given.
            return ExecuteSmartLabsScript(sqlScript, out long dummy);
        }
        public static string ExecuteSmartLabsScript(string sqlScript, out long lastInsertedId)
        {
            // Read on each call like ExecuteSmartLabsQuery, but the connection string below has no
            // extra options.
            string server = SLDBdataManager.databaseconnect.Host;
            string username = SLDBdataManager.databaseconnect.UserName;
            string password = SLDBdataManager.databaseconnect.PassWord;
            string database = SLDBdataManager.databaseconnect.DataBaseName;

            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = "server=" + server + ";user id=" + username + ";password=" + password + ";database=" + database;
            // Opened outside the try, so a connection failure throws instead of returning a
            // message.
            conn.Open();
            MySqlCommand command = conn.CreateCommand();
            command.CommandText = sqlScript;

            try
            {
                command.ExecuteNonQuery();
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (System.Exception ex)
            {
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }

        public static string ExecuteWebScript(string sqlScript, params MySqlParameter[] parameters)
        {
            // Same null-or-message contract as ExecuteScript, against the web database.
            return ExecuteWebScript(sqlScript, out long dummy, parameters);
        }
        public static string ExecuteWebScript(string sqlScript, out long lastInsertedId, params MySqlParameter[] parameters)
        {
            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = "server=" + webserver + ";user id=" + webusername + ";password=" + webpassword + ";database=" + webdatabase;
            // Connection failures throw to the caller; statement failures return their message
            // with the id set to 0.
            conn.Open();
            MySqlCommand command = conn.CreateCommand();
            command.CommandText = sqlScript;
            command.Parameters.AddRange(parameters);

            try
            {
                command.ExecuteNonQuery();
                lastInsertedId = command.LastInsertedId;
                return null;
            }
            catch (System.Exception ex)
            {
                lastInsertedId = 0;
                return ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
