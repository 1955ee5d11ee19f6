using System;
using System.IO;
using System.Windows.Forms;

namespace SmartCommunicator
{
    /// <summary>
    /// Lists the log files of the data folder and deletes the checked ones.
    /// </summary>
    public partial class DeleteLogData : Form
    {
        public DeleteLogData()
        {
            InitializeComponent();
        }

        private void LoadFiles()
        {
            filesListBox.Items.Clear();
            foreach (string file in Directory.GetFiles(Program.DataFolder, "*.log"))
            {
                filesListBox.Items.Add(Path.GetFileName(file));
            }
        }

        private void DeleteLogData_Load(object sender, EventArgs e)
        {
            LoadFiles();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            foreach (string file in filesListBox.CheckedItems)
            {
                try
                {
                    File.Delete(Path.Combine(Program.DataFolder, file));
                }
                catch (IOException ex)
                {
                    // The log file in use cannot be deleted while the program writes it.
                    MessageBox.Show(ex.Message);
                }
            }
            LoadFiles();
        }
    }
}
