/*
 * Checks the typed administrator password against the one stored in b_settings row ID 1; a match
 * sets passwordOkey and closes the dialog, a mismatch shows an error and keeps it open, and Cancel
 * closes with passwordOkey still false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FENRATRA.common;

namespace SmartCommunicator
{
    public partial class AdminPassword : Form
    {
        /// <summary>
        /// True once the typed password matched b_settings.ADMINPASSWORD.
        /// </summary>
        public bool passwordOkey = false;

        public AdminPassword()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DataTable data = DBModule.ExecuteQuery("SELECT `ADMINPASSWORD` FROM `b_settings` WHERE `ID` = '1'");
            // A missing row or a NULL stored password never matches.
            if (data.Rows.Count > 0 && data.Rows[0].Field<string>("ADMINPASSWORD") == passwordTextBox.Text)
            {
                passwordOkey = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Parolă incorectă!");
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
