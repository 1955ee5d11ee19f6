/*
 * Lists the configured client's bug tasks, highest ID first. It adds a new one with status NOU and
 * opens a selected task's details or the supervisor dialog. The grid is reloaded after an add and
 * after the supervisor dialog closes, because either may change the rows.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using FENRATRA.common;
using MySql.Data.MySqlClient;

namespace SmartCommunicator
{
    /// <summary>
    /// This client's tickets in the support-ticket database: the list, a new ticket, a ticket's
    /// notes, and the supervisor's view of all tickets. The client is the ClientId setting.
    /// </summary>
    public partial class bugReportClient : Form
    {
        public bugReportClient()
        {
            InitializeComponent();
        }

        private void LoadTasks()
        {
            // The other columns are aliased for the grid headers, but ID keeps its name because
            // viewTaskButton_Click reads the cell by "ID".
            tasksGridView.DataSource = DBModule.ExecuteWebQuery("SELECT `ID`, `TITLE` AS `Titlu`, `SHORT` AS `Descriere`, `STATUS` AS `Status` FROM `bugTasks` " +
                "WHERE `CLIENTID` = @clientId ORDER BY `ID` DESC", new MySqlParameter("@clientId", ConfigurationManager.AppSettings["ClientId"]));
        }

        private void bugReportClient_Load(object sender, EventArgs e)
        {
            DataGridFormatStyle.StyleDatagridviews(tasksGridView);
            LoadTasks();
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(titleTextBox.Text))
            {
                MessageBox.Show("Completați titlul!");
                return;
            }
            // Any non-null return is shown and stops the add, leaving the title and description in
            // place for another try. Only a null return clears the boxes and refreshes the list.
            string resault = DBModule.ExecuteWebScript("INSERT INTO `bugTasks` (`CLIENTID`, `TITLE`, `SHORT`, `STATUS`) VALUES (@clientId, @title, @short, 'NOU')",
                new MySqlParameter("@clientId", ConfigurationManager.AppSettings["ClientId"]),
                new MySqlParameter("@title", titleTextBox.Text),
                new MySqlParameter("@short", shortTextBox.Text));
            if (resault != null)
            {
                MessageBox.Show(resault);
                return;
            }
            titleTextBox.Clear();
            shortTextBox.Clear();
            LoadTasks();
        }

        private void viewTaskButton_Click(object sender, EventArgs e)
        {
            if (tasksGridView.CurrentRow == null)
            {
                return;
            }
            viewTaskDetails taskDetails = new viewTaskDetails();
            // The details form receives only the ID and loads the rest itself when shown.
            taskDetails.TaskId = tasksGridView.CurrentRow.Cells["ID"].Value.ToString();
            taskDetails.ShowDialog();
        }

        private void supervisorButton_Click(object sender, EventArgs e)
        {
            new BugFixingSupervisor().ShowDialog();
            // The supervisor dialog may change task statuses, so the list is re-read after it
            // closes.
            LoadTasks();
        }
    }
}
