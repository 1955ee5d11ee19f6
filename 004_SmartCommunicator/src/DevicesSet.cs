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
                // The grid may add a row as soon as its empty last row is clicked (Mono's does); rows
                // never typed into are not devices.
                foreach (DataRow row in devices.Select(null, null, DataViewRowState.Added))
                {
                    if (Array.TrueForAll(row.ItemArray, value => value is DBNull))
                    {
                        row.Delete();
                    }
                }
                adapter.Update(devices);
                devices.Clear();
                adapter.Fill(devices);
                // Bound anew, the grid shows the rows as they were read back.
                devicesGridView.DataSource = null;
                devicesGridView.DataSource = devices;
                MessageBox.Show("Datele au fost salvate.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
