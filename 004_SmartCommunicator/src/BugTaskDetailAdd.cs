/*
 * Adds a note to the ticket in TaskId, then sets that ticket's status to NewStatus, both through
 * DBModule.ExecuteWebScript with bound parameters; a non-null return is taken as error text,
 * shown, and the form stays open.
 */
using FENRATRA.common;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SmartCommunicator
{
    /// <summary>
    /// Adds a note to a ticket and gives the ticket its new status.
    /// </summary>
    public partial class BugTaskDetailAdd : Form
    {
        public string TaskId;
        public string NewStatus;

        public BugTaskDetailAdd()
        {
            InitializeComponent();
        }

        private void BugTaskDetailAdd_Load(object sender, EventArgs e)
        {
            statusLabel.Text = "Status nou: " + NewStatus;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            string resault = DBModule.ExecuteWebScript("INSERT INTO `bugtaskdetails` (`TASKID`, `DETAIL`, `DATEOF`) VALUES (@taskId, @detail, NOW())",
                new MySqlParameter("@taskId", TaskId),
                new MySqlParameter("@detail", detailTextBox.Text));
            // The update runs only after the insert returned null; if the update then fails, the
            // note stays saved and pressing Save again inserts it a second time.
            if (resault == null)
            {
                resault = DBModule.ExecuteWebScript("UPDATE `bugTasks` SET `STATUS` = @status WHERE `ID` = @taskId",
                    new MySqlParameter("@status", NewStatus),
                    new MySqlParameter("@taskId", TaskId));
            }
            if (resault != null)
            {
                MessageBox.Show(resault);
                return;
            }
            this.Close();
        }
    }
}
