using FENRATRA.common;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SmartCommunicator
{
    public partial class ChangeAdminPassword : Form
    {
        /// <summary>
        /// "User" changes b_settings.USERPASSWORD, "Admin" changes ADMINPASSWORD.
        /// </summary>
        public string passWordType;

        public ChangeAdminPassword()
        {
            InitializeComponent();
        }

        private void ChangeAdminPassword_Load(object sender, EventArgs e)
        {
            this.Text = passWordType == "Admin" ? "Parolă administrator" : "Parolă utilizator";
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (newPasswordTextBox.Text != confirmPasswordTextBox.Text)
            {
                MessageBox.Show("Parolele nu coincid!");
                return;
            }
            string column = passWordType == "Admin" ? "ADMINPASSWORD" : "USERPASSWORD";
            string resault = DBModule.ExecuteScript("UPDATE `b_settings` SET `" + column + "` = @password WHERE `ID` = '1'",
                new MySqlParameter("@password", newPasswordTextBox.Text));
            if (resault != null)
            {
                MessageBox.Show(resault);
                return;
            }
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
