using FENRATRA.common;
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SmartCommunicator
{
    /// <summary>
    /// Edits the device table (smartdevices) in a grid; Save writes the changed rows back.
    /// </summary>
    public partial class DevicesSet : Form
    {
        private MySqlDataAdapter adapter;
        private DataTable devices = new DataTable();

        public DevicesSet()
        {
            InitializeComponent();
        }

        private void DevicesSet_Load(object sender, EventArgs e)
        {
            adapter = new MySqlDataAdapter("SELECT * FROM `smartdevices`", DBModule.ConnectionString);
            // The command builder writes the INSERT, UPDATE and DELETE commands, with parameters.
            new MySqlCommandBuilder(adapter);
            adapter.Fill(devices);
            devicesGridView.DataSource = devices;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The row being edited in the grid is committed to the table first.
                BindingContext[devices].EndCurrentEdit();
                adapter.Update(devices);
                devices.Clear();
                adapter.Fill(devices);
                MessageBox.Show("Datele au fost salvate.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
