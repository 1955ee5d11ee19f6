using FENRATRA.common;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SmartCommunicator.Common;

namespace SmartCommunicator
{
    /// <summary>
    /// Chooses what the detailed log holds: the four ProgramVersions switches, kept in b_settings.
    /// </summary>
    public partial class LogDetailsSet : Form
    {
        public LogDetailsSet()
        {
            InitializeComponent();
        }

        private void LogDetailsSet_Load(object sender, EventArgs e)
        {
            ProgramVersions.Load();
            logInsertScriptCheckBox.Checked = ProgramVersions.LogInsertScript;
            resultDataCheckBox.Checked = ProgramVersions.ResultData;
            resultSelectCheckBox.Checked = ProgramVersions.ResultSelect;
            resultInsertScriptCheckBox.Checked = ProgramVersions.ResultInsertScript;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            string resault = DBModule.ExecuteScript("UPDATE `b_settings` SET `LOGINSERTSCRIPT` = @logInsertScript, `RESULTDATA` = @resultData, " +
                "`RESULTSELECT` = @resultSelect, `RESULTINSERTSCRIPT` = @resultInsertScript WHERE `ID` = '1'",
                new MySqlParameter("@logInsertScript", logInsertScriptCheckBox.Checked),
                new MySqlParameter("@resultData", resultDataCheckBox.Checked),
                new MySqlParameter("@resultSelect", resultSelectCheckBox.Checked),
                new MySqlParameter("@resultInsertScript", resultInsertScriptCheckBox.Checked));
            if (resault != null)
            {
                MessageBox.Show(resault);
                return;
            }
            ProgramVersions.LogInsertScript = logInsertScriptCheckBox.Checked;
            ProgramVersions.ResultData = resultDataCheckBox.Checked;
            ProgramVersions.ResultSelect = resultSelectCheckBox.Checked;
            ProgramVersions.ResultInsertScript = resultInsertScriptCheckBox.Checked;
            this.Close();
        }
    }
}
