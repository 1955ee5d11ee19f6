/*
 * Lets the operator pick an analyser from the device table, connect the lab engine to it, send
 * barcodes by hand and watch the traffic log. On connect, PrepareDevice fills static shared slots
 * (current device, device model, special data, result corrections) and returns the channel
 * settings. Then the executor is configured with callbacks, set up and opened, in that order.
 * LoadQueryData and SetConnectedState read those static slots later, so PrepareDevice must run
 * before the channel opens. The engine calls the log and state callbacks on its own threads, so
 * they touch controls only through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FENRATRA.common;
using FENRATRA.communication;
using FENRATRA.communication.adapters;
using FENRATRA.communication.engine;
using FENRATRA.communication.messages;
using MySql.Data.MySqlClient;
using SmartCommunicator.Common;

namespace SmartCommunicator
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// A single executor serves the whole window life: each connect re-configures and re-sets
        /// up the same instance rather than creating a new one.
        /// </summary>
        private readonly LabExecutor labExecutor = new LabExecutor();

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The analysers of the device table, for the device combo.
        /// </summary>
        public static DataTable LoadDevices()
        {
            // The full rows become the combo's items, so PrepareDevice reads every column of the
            // chosen device from the selected row without a second query.
            return DBModule.ExecuteQuery("SELECT * FROM `smartdevices` ORDER BY `NAME`");
        }

        /// <summary>
        /// Puts the device row into the shared slots the engine and SaveResults read, loads the
        /// device's result corrections and the log switches, and returns the channel settings.
        /// </summary>
        public static LabAdapterConfiguration PrepareDevice(DataRow device)
        {
            // A new object replaces the previous device's on each connect. Field<int> and
            // Convert.ToBoolean throw on a DBNull column, so a device row with an empty ID,
            // PROTOCOLID or SENDWITHOUTRESULTS stops the connect before the engine is touched.
            DeviceDataManager.CurrentDeviceData = new DeviceData
            {
                DeviceId = device.Field<int>("ID"),
                DeviceName = device.Field<string>("NAME"),
                ProtocolId = device.Field<int>("PROTOCOLID").ToString(),
                SendWithoutResulst = Convert.ToBoolean(device["SENDWITHOUTRESULTS"])
            };
            // Kept as text; SetConnectedState parses it back with int.Parse, which succeeds
            // because it came from an int column.
            SmartDeviceData.SmartDeviceId = device.Field<int>("SMARTDEVICEID").ToString();
            SpecialCommunicationData.SpecialData = device.Field<string>("SPECIALCOMMUNICATIONDATA");

            DataTable corrections = DBModule.ExecuteQuery("SELECT `FROMRESULT`, `TORESULT`, `EXACTTEXT` FROM `resultcorrections` WHERE `ANALYSERID` = @analyserId",
                new MySqlParameter("@analyserId", DeviceDataManager.CurrentDeviceData.DeviceId));
            // The list is replaced, not appended, so corrections of a previously connected
            // analyser never carry over. An analyser with no rows gets an empty list.
            ReplaceManager.resultCorrections = corrections.AsEnumerable()
                .Select(r => new ResultCorrections(r.Field<string>("FROMRESULT"), r.Field<string>("TORESULT"), Convert.ToBoolean(r["EXACTTEXT"])))
                .ToList();
            ProgramVersions.Load();

            // The integer settings (port, baud rate, data bits, timeout) throw on DBNull like the
            // fields above. The string settings may come through as null.
            return new LabAdapterConfiguration
            {
                CommunicationType = device.Field<string>("COMMUNICATIONTYPE"),
                TcpCommunicationType = device.Field<string>("TCPCOMMUNICATIONTYPE"),
                ServerAddress = device.Field<string>("SERVERADDRESS"),
                ServerPort = device.Field<int>("SERVERPORT"),
                SerialPort = device.Field<string>("SERIALPORT"),
                BaudRate = device.Field<int>("BAUDRATE"),
                Parity = device.Field<string>("PARITY"),
                DataBits = device.Field<int>("DATABITS"),
                StopBit = device.Field<string>("STOPBIT"),
                FlowControl = device.Field<string>("FLOWCONTROL"),
                Timeout = device.Field<int>("TIMEOUT"),
                InstrumentId = device.Field<string>("INSTRUMENTID"),
                SpecialCommunicationData = device.Field<string>("SPECIALCOMMUNICATIONDATA"),
                ResultFolder = device.Field<string>("RESULTFOLDER"),
                WorklistFolder = device.Field<string>("WORKLISTFOLDER")
            };
        }

        /// <summary>
        /// The engine callbacks: results go to SaveResults, queries are answered from the database.
        /// The three others are the window's and run on the engine's threads.
        /// </summary>
        public static LabExecutorConfig CreateExecutorConfig(Func<string, LabExecutor.CommDirection, bool> logFunction, EventHandler<bool> onConnectionStateChanged, AdapterBase.StatusChanged onAdapterStatusChange)
        {
            // The results callback reports r.Count, the number of results handed over, whatever
            // SaveResult does with them.
            return new LabExecutorConfig
            {
                LogFunction = logFunction,
                OnConnectionStateChanged = onConnectionStateChanged,
                OnAdapterStatusChange = onAdapterStatusChange,
                OnResultsReceived = r => { SaveResults.SaveResult(r); return r.Count; },
                OnQueryReceived = LoadQueryData
            };
        }

        /// <summary>
        /// Answers an analyser query: the patient of the barcode and the channels of this analyser
        /// that the barcode's analyses ask for. The barcode keeps its probe-type prefix.
        /// </summary>
        public static PatientDataForOrder LoadQueryData(PatientDataForOrder patientDetails)
        {
            // Runs on an engine thread and reads the static slot at each query. A change made
            // through the send-with-results check box therefore applies to the next query.
            DeviceData device = DeviceDataManager.CurrentDeviceData;
            // LoadData yields both the test codes and the probe type in one call, through out
            // parameters.
            LoadData4Querry.LoadData(patientDetails.BarcodeId, device.DeviceId, device.ProtocolId, device.SendWithoutResulst, out List<string> testCodes, out string probeType);
            patientDetails.PatientData = LoadData4Querry.LoadPatientData(patientDetails.BarcodeId);
            patientDetails.QuerryAnalysis = new QuerryAnalysis { TestCodes = testCodes };
            patientDetails.ProbeType = probeType;
            // The same object the engine passed in is filled and handed back.
            return patientDetails;
        }

        /// <summary>
        /// The file log gets the text with trailing whitespace trimmed, and the text box gets it as
        /// it is. BeginInvoke queues the append without blocking the engine thread. The method
        /// always returns true.
        /// </summary>
        private bool WriteLog(string message, LabExecutor.CommDirection direction)
        {
            string text = HumanizeLog.Humanize(message, direction);
            Logger.Info(text.TrimEnd());
            BeginInvoke(new Action(() => logTextBox.AppendText(text)));
            return true;
        }

        private void ConnectionStateChanged(object sender, bool connected)
        {
            BeginInvoke(new Action(() => connectionLabel.Text = connected ? "Conexiune: activă" : "Conexiune: întreruptă"));
        }

        private void AdapterStatusChanged(object sender, AdapterEventArgs e)
        {
            BeginInvoke(new Action(() => adapterStateLabel.Text = "Stare: " + e.State + " " + e.Message));
        }

        /// <summary>
        /// Send, send-with-results and import follow what checkComponentsStatus allows for the
        /// device model (SMARTDEVICEID); all are off while disconnected.
        /// </summary>
        private void SetConnectedState(bool connected)
        {
            // Send, import and send-with-results are enabled only when the check allows them for
            // the device model. Example: if it allows send only, import stays disabled while
            // connected.
            ComponentsStatus.ComponentsStatusvalue status = connected
                ? checkComponentsStatus.CheckComponentsStatus(int.Parse(SmartDeviceData.SmartDeviceId))
                : new ComponentsStatus.ComponentsStatusvalue();
            sendButton.Enabled = status.SendButton;
            sendWithResultsCheckBox.Enabled = status.SendWithResultsCheckBox;
            importButton.Enabled = status.ImportButton;
            // The combo and Connect stay locked while connected, so PrepareDevice cannot swap the
            // shared slots under a running engine.
            deviceComboBox.Enabled = !connected;
            connectButton.Enabled = !connected;
            disconnectButton.Enabled = connected;
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Display and value members are set before the data source, so binding happens once
            // with the right columns.
            deviceComboBox.DisplayMember = "NAME";
            deviceComboBox.ValueMember = "ID";
            deviceComboBox.DataSource = LoadDevices();
            // All device-dependent buttons start disabled until a connect succeeds.
            SetConnectedState(false);
        }

        private async void connectButton_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when the device table is empty.
            if (deviceComboBox.SelectedItem == null)
            {
                MessageBox.Show("Selectați un aparat!");
                return;
            }
            DataRow device = ((DataRowView)deviceComboBox.SelectedItem).Row;
            LabAdapterConfiguration adapterConfig = PrepareDevice(device);
            // This can raise CheckedChanged, which writes the negated value back into the same
            // object. Example: SENDWITHOUTRESULTS = 1 unchecks the box, and the handler stores
            // true again.
            sendWithResultsCheckBox.Checked = !DeviceDataManager.CurrentDeviceData.SendWithoutResulst;

            labExecutor.Configure(CreateExecutorConfig(WriteLog, ConnectionStateChanged, AdapterStatusChanged));
            // On failure nothing is opened and Connect stays enabled for another try.
            if (!labExecutor.SetupChannel(adapterConfig))
            {
                MessageBox.Show("Configurarea comunicării cu aparatul a eșuat!");
                return;
            }
            // Disabled before the await, so a second click cannot start a parallel open. The code
            // after the await resumes on the UI thread.
            connectButton.Enabled = false;
            // The protocol goes to the engine as the row's int, while DeviceData keeps it as a
            // string.
            if (await labExecutor.OpenChannel(device.Field<int>("PROTOCOLID")))
            {
                SetConnectedState(true);
            }
            else
            {
                connectButton.Enabled = true;
                MessageBox.Show("Conectarea la aparat a eșuat!");
            }
        }

        private void disconnectButton_Click(object sender, EventArgs e)
        {
            labExecutor.CloseChannel();
            SetConnectedState(false);
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // Example: "A1, B2;\r\nC3" gives A1, B2, C3. Blank text passes an empty list.
            List<string> barcodes = barcodeTextBox.Text.Split(new[] { ' ', ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            labExecutor.AddPatientForManualReception(barcodes);
            barcodeTextBox.Clear();
        }

        private void sendWithResultsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DeviceDataManager.CurrentDeviceData.SendWithoutResulst = !sendWithResultsCheckBox.Checked;
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            labExecutor.ReadToEnd();
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            new Settings().ShowDialog();
            // Reloaded after the dialog closes, so settings saved there apply at once. A connected
            // engine keeps the device settings it was prepared with until the next connect.
            ProgramVersions.Load();
            // A device added or changed in Settings is offered at once; the selection stays.
            object selected = deviceComboBox.SelectedValue;
            deviceComboBox.DataSource = LoadDevices();
            if (selected != null)
            {
                deviceComboBox.SelectedValue = selected;
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The engine's threads are foreground threads: the process ends only once they stop.
            labExecutor.CloseChannel();
        }
    }
}
