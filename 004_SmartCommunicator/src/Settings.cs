/*
 * Settings window that unlocks maintenance tools depending on whether an administrator is logged
 * in. On load it colours the buttons, reads row ID 1 of `b_settings` (creating the row if it is
 * missing) and sets which buttons are enabled. If no admin password is stored, every tool is
 * enabled; otherwise the shared `AdminLogedIn.AdminLogedInSuccessfull` flag decides. Login and
 * logout change that flag and then refresh the buttons. The detailed-log checkbox is loaded from
 * the same row, and each change to it is written back.
 */
using FENRATRA.common;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SmartCommunicator.Common;
using System.IO.Ports;
using FENRATRA.communication;

namespace SmartCommunicator
{
    public partial class Settings : Form
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this declaration uses it within the code shown.
        /// </summary>
        bool HasAdminPassword = false;

        /// <summary>
        /// Color the comonent
        /// </summary>
        private void ColorComponents()
        {
            userPassword.ForeColor = Color.FromArgb(56, 115, 177);
            adminPassword1.ForeColor = Color.FromArgb(56, 115, 177);

            deviceSetButton.ForeColor = Color.FromArgb(0, 169, 205);
            deviceSetButton.ForeColor = Color.FromArgb(0, 169, 205);

            openFolderButton.ForeColor = Color.FromArgb(153, 91, 0);
            moduleTitle.ForeColor = Color.FromArgb(175, 114, 22);
            deleteFlesButton.ForeColor = Color.FromArgb(135, 27, 27);
            bugFixButton.ForeColor = Color.FromArgb(119, 0, 0);
        }

        /// <summary>
        /// Refreshes the buttons from the shared login flag, so it must run after any change to
        /// that flag. The password buttons and logDetailsButton are never toggled here.
        /// </summary>
        private void ActivateSupButtons()
        {
            if (AdminLogedIn.AdminLogedInSuccessfull)// Admin log in sucess ---> activate admin functions and eduption buttons
            {
                deviceSetButton.Enabled = true;
                openFolderButton.Enabled = true;
                deleteFlesButton.Enabled = true;
                detailedLogCheckBox.Enabled = true;
                bugFixButton.Enabled = true;
                loginButton.Enabled = false;
                logOutButton.Enabled = true;
            }
            else// log in failure ---> unactivate admin functions and eduption buttons
            {
                deviceSetButton.Enabled = false;
                openFolderButton.Enabled = false;
                deleteFlesButton.Enabled = false;
                detailedLogCheckBox.Enabled = false;
                bugFixButton.Enabled = false;
                loginButton.Enabled = true;
                logOutButton.Enabled = false;
            }
        }

        /// <summary>
        /// Used when no admin password exists: all tools are open, and both login and logout are
        /// disabled because there is nothing to log into.
        /// </summary>
        private void AllSupButtonsActive()
        {
            deviceSetButton.Enabled = true;
            openFolderButton.Enabled = true;
            deleteFlesButton.Enabled = true;
            bugFixButton.Enabled = true;
            detailedLogCheckBox.Enabled = true;
            loginButton.Enabled = false;
            logOutButton.Enabled = false;
        }

        /// <summary>
        /// Check if the user is presend at the settings call and activat/unactivat user interface depending user level
        /// </summary>
        private void CheckLogedInUser()
        {
            // check database for administrator password
            string query = "SELECT `ADMINPASSWORD` FROM `b_settings` WHERE `ID` = '1'";
            // Row ID 1 holds every setting this window reads and writes.
            System.Data.DataTable data = DBModule.ExecuteQuery(query);
            
            if(data.Rows.Count == 0)
            {
                // Creates the row so that the reads below, and LoadCheckData, can index Rows[0]
                // without failing on an empty table.
                string queryAdd = "INSERT INTO `b_settings` (`ID`) VALUES ('1')";
                string resaultAdd = DBModule.ExecuteScript(queryAdd);
            }
            // Read again so that `data` has the newly inserted row when the first read was empty.
            data = DBModule.ExecuteQuery(query);

            //Check if admin password is set , if not ---> by default user have the acces
            if (string.IsNullOrEmpty(data.Rows[0].Field<string>("ADMINPASSWORD")))
            {
                AllSupButtonsActive();
            }
            else
            {
                ActivateSupButtons();
            }
        }

        private void LoadCheckData()
        {
            string query = "SELECT `DETAILEDLOG` FROM `b_settings` WHERE `ID` = '1'";
            DataTable data = DBModule.ExecuteQuery(query);
            // Reads Rows[0] with no check for an empty table, so it relies on CheckLogedInUser
            // having already created the row. Assigning Checked raises CheckedChanged when the
            // value differs, which writes the same value back.
            detailedLogCheckBox.Checked = data.Rows[0].Field<bool>("DETAILEDLOG") ? true : false;
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            ColorComponents();
            // Must run before LoadCheckData because it makes sure row ID 1 exists.
            CheckLogedInUser();
            LoadCheckData();
        }

        private void userPassword_Click(object sender, EventArgs e)
        {
            ChangeAdminPassword changePass = new ChangeAdminPassword();
            // The same dialog handles both password kinds; the string chooses which one. "Admin"
            // is used by the next handler.
            changePass.passWordType = "User";
            changePass.ShowDialog();
        }

        private void adminPassword1_Click(object sender, EventArgs e)
        {
            ChangeAdminPassword changePass = new ChangeAdminPassword();
            changePass.passWordType = "Admin";
            changePass.ShowDialog();
        }

        private void deviceSetButton_Click(object sender, EventArgs e)
        {
            DevicesSet deviceSet=new DevicesSet();
            deviceSet.ShowDialog();
        }

        private void openFolderButton_Click(object sender, EventArgs e)
        {
            string path = Program.DataFolder;
            Process.Start("explorer.exe", path);
        }

        private void deleteFlesButton_Click(object sender, EventArgs e)
        {
            DeleteLogData deleteFles = new DeleteLogData();
            deleteFles.ShowDialog();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bugFixButton_Click(object sender, EventArgs e)
        {
            bugReportClient bugReport =new bugReportClient();
            bugReport.ShowDialog();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            AdminPassword adminPassword = new AdminPassword();
            adminPassword.ShowDialog();
            // Read after ShowDialog returns. A failed or cancelled login leaves the flag as it
            // was, and the buttons are refreshed either way.
            if (adminPassword.passwordOkey)
            {
                AdminLogedIn.AdminLogedInSuccessfull = true;
            }
            ActivateSupButtons();
        }

        private void logOutButton_Click(object sender, EventArgs e)
        {
            AdminLogedIn.AdminLogedInSuccessfull = false;
            ActivateSupButtons();
        }

        private void detailedLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string query = "UPDATE `b_settings` SET ";
            // Stores the checkbox as '1' or '0'; LoadCheckData reads the same column back as a
            // bool.
            query += detailedLogCheckBox.Checked ? "`DETAILEDLOG` = '1' " : "`DETAILEDLOG` = '0' ";
            query += " WHERE `ID` = '1'";
            string resault = DBModule.ExecuteScript(query);
        }

        private void logDetailsButton_Click(object sender, EventArgs e)
        {
            LogDetailsSet logDetails = new LogDetailsSet();
            logDetails.ShowDialog();
        }
    }
}
