using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using FENRATRA.common;
using FENRATRA.Model;

namespace SmartCommunicator
{
    static class Program
    {
        /// <summary>
        /// The SmartCommunicator folder under the common application data folder; it holds the log
        /// files.
        /// </summary>
        public static string DataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SmartCommunicator"); }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Directory.CreateDirectory(DataFolder);
            Logger.Setup(Path.Combine(DataFolder, "SmartCommunicator.log"));

            // DBModule reads these settings in its static initialisers, so they are set before the
            // first database call.
            DBdataManager.databaseconnect = new DBdata
            {
                Host = ConfigurationManager.AppSettings["DbServer"],
                UserName = ConfigurationManager.AppSettings["DbUser"],
                PassWord = ConfigurationManager.AppSettings["DbPassword"],
                DataBaseName = ConfigurationManager.AppSettings["DbName"]
            };
            UserComManager.CurrentComUser = new ComUser { ID = 0 };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
