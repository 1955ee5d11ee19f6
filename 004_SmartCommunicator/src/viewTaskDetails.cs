/*
 * Runs two parameterized queries on the web database when the form loads, both keyed by TaskId:
 * one fills the title, status and short-text controls from bugTasks, the other binds the task's
 * notes from bugtaskdetails to the styled grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FENRATRA.common;
using MySql.Data.MySqlClient;

namespace SmartCommunicator
{
    /// <summary>
    /// Shows one ticket and its notes (bugtaskdetails).
    /// </summary>
    public partial class viewTaskDetails : Form
    {
        public string TaskId;

        public viewTaskDetails()
        {
            InitializeComponent();
        }

        private void viewTaskDetails_Load(object sender, EventArgs e)
        {
            DataTable task = DBModule.ExecuteWebQuery("SELECT `TITLE`, `SHORT`, `STATUS` FROM `bugTasks` WHERE `ID` = @taskId",
                new MySqlParameter("@taskId", TaskId));
            // When no task row matches, the labels and text box keep their designer text, but the
            // notes query below still runs.
            if (task.Rows.Count > 0)
            {
                titleLabel.Text = task.Rows[0].Field<string>("TITLE");
                statusLabel.Text = "Status: " + task.Rows[0].Field<string>("STATUS");
                shortTextBox.Text = task.Rows[0].Field<string>("SHORT");
            }
            DataGridFormatStyle.StyleDatagridviews(detailsGridView);
            // Sorting by ID after DATEOF gives notes with the same date a fixed order.
            detailsGridView.DataSource = DBModule.ExecuteWebQuery("SELECT `DATEOF` AS `Data`, `DETAIL` AS `Notă` FROM `bugtaskdetails` WHERE `TASKID` = @taskId ORDER BY `DATEOF`, `ID`",
                new MySqlParameter("@taskId", TaskId));
        }
    }
}
