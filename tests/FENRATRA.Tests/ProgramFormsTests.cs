/*
 * Drives the program's forms through their own controls. Each test seeds or resets database rows
 * with Db.Exec, shows a form, sets control values and clicks buttons. It then checks both the
 * controls and the rows that were saved. Modal windows and message boxes are answered by a Dialogs
 * instance, which is given its handlers in order and records in Seen the title of each dialog it
 * met. The helpers at the end find controls by name anywhere in a form and click buttons. Tests
 * that touch the data folder, PATH or a TCP port undo that in finally blocks.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FENRATRA.communication;
using SmartCommunicator;
using SmartCommunicator.Common;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// SmartCommunicator's settings window and its dialogs (under xvfb-run), driven with their own
    /// buttons; the modal dialogs and message boxes are answered by Dialogs.
    /// </summary>
    public class ProgramFormsTests
    {
        /// <summary>
        /// Program.DataFolder, where the program writes its logs.
        /// </summary>
        private static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SmartCommunicator");

        public ProgramFormsTests()
        {
            // This runs before every test, because xUnit builds a new instance of the class for
            // each one.
            Db.Init();
        }

        /// <summary>
        /// Without an administrator password every function is open; once ChangeAdminPassword stores
        /// one, they open only after the right password is given in AdminPassword, until logout.
        /// </summary>
        [Fact]
        public void AdminPassword_LocksAndUnlocksTheSettings()
        {
            // The stored password is cleared and the in-memory login flag is reset. Settings then
            // starts in its unlocked state whatever an earlier test left behind.
            Db.Exec("UPDATE `b_settings` SET `ADMINPASSWORD` = NULL WHERE `ID` = 1");
            AdminLogedIn.AdminLogedInSuccessfull = false;
            try
            {
                // The answers come in order. The first saves with two different passwords, the
                // second closes the mismatch message, and the third retypes only the confirmation.
                // The password box must still hold parola1 from the first answer, so the same
                // password dialog stays open after the mismatch.
                using (var settings = new Settings())
                using (var dialogs = Dialogs.Answer(
                    Dialogs.Press("saveButton", "newPasswordTextBox", "parola1", "confirmPasswordTextBox", "parola2"), f => f.Close(),
                    Dialogs.Press("saveButton", "confirmPasswordTextBox", "parola1")))
                {
                    settings.Show();
                    // Each digit follows the order of the Enabled helper. 11100 means the device,
                    // ticket and log-deletion buttons are enabled, while login and logout are
                    // disabled.
                    Assert.Equal("11100", Enabled(settings));
                    Click(settings, "adminPassword1");
                    Assert.Equal(new[] { "Parolă administrator", "", "Parolă administrator" }, dialogs.Seen); // the second is "Parolele nu coincid!"
                }
                // Only the matching second attempt is stored; the mismatched pair left no password
                // behind.
                Assert.Equal("parola1", Db.Exec("SELECT `ADMINPASSWORD` FROM `b_settings` WHERE `ID` = 1"));

                // A fresh Settings is opened so that it reads the stored password. The answers are
                // a wrong password, the closing of its error message, then the right one.
                using (var settings = new Settings())
                using (var dialogs = Dialogs.Answer(Dialogs.Press("okButton", "passwordTextBox", "gresita"), f => f.Close(), Dialogs.Press("okButton", "passwordTextBox", "parola1")))
                {
                    settings.Show();
                    // With a password set, only the login button is enabled.
                    Assert.Equal("00010", Enabled(settings));
                    Click(settings, "loginButton");
                    Assert.Equal(3, dialogs.Seen.Count); // the second is "Parolă incorectă!"
                    // After a correct login, all buttons except login are enabled.
                    Assert.Equal("11101", Enabled(settings));
                    Click(settings, "logOutButton");
                    // Logging out locks the settings again.
                    Assert.Equal("00010", Enabled(settings));
                }
            }
            finally
            {
                // The password is cleared here as well, even if an assertion failed. Otherwise
                // every later test would find Settings locked.
                Db.Exec("UPDATE `b_settings` SET `ADMINPASSWORD` = NULL WHERE `ID` = 1");
            }
        }

        [Fact]
        public void DevicesSet_SavesTheEditedRow_TheMainWindowReadsItBack()
        {
            // REPLACE resets device 9102 to port 4000 on every run. The edit to 4001 below
            // therefore always changes the value.
            Db.Exec("REPLACE INTO `smartdevices` (`ID`, `NAME`, `PROTOCOLID`, `COMMUNICATIONTYPE`, `TCPCOMMUNICATIONTYPE`, `SERVERPORT`) VALUES (9102, 'Cobas H11', 1, 'TCP', 'SERVER', 4000)");
            using (var devicesSet = new DevicesSet())
            using (var dialogs = new Dialogs())
            {
                devicesSet.Show();
                DataGridView grid = Find<DataGridView>(devicesSet, "devicesGridView");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["ID"].Value, 9102));
                // Makes the edited cell current, as a click would, before its value is set.
                grid.CurrentCell = row.Cells["SERVERPORT"];
                row.Cells["SERVERPORT"].Value = 4001;
                // EndEdit commits the cell value to the grid's data before saving. Without it the
                // save would not see 4001.
                grid.EndEdit();
                Click(devicesSet, "saveButton");
                // A successful save shows exactly one message box.
                Assert.Single(dialogs.Seen); // "Datele au fost salvate."
                // The grid shows the rows as they were read back.
                Assert.Equal(4001, grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["ID"].Value, 9102)).Cells["SERVERPORT"].Value);
            }

            // The device is read back the way the main window reads it. PrepareDevice also sets
            // DeviceDataManager.CurrentDeviceData, which the next assertion checks.
            var adapter = MainWindow.PrepareDevice(MainWindow.LoadDevices().Select("ID = 9102").Single());
            Assert.Equal(4001, adapter.ServerPort);
            Assert.Equal("Cobas H11", DeviceDataManager.CurrentDeviceData.DeviceName);
        }

        /// <summary>
        /// A device typed into the grid's empty row, after a row that Mono's grid added when that row
        /// was clicked and that was never typed into, is saved from Settings; once Settings closes the
        /// main window offers it, and Conectare opens its TCP port; the selection outlasts Settings.
        /// </summary>
        [Fact]
        public void DeviceTypedInSettings_IsSavedOfferedAndConnects()
        {
            // The device is deleted first, so the save in the grid has to insert it rather than
            // find it already there.
            Db.Exec("DELETE FROM `smartdevices` WHERE `ID` = 9103");
            Db.Exec("REPLACE INTO `smartdevices` (`ID`, `NAME`, `PROTOCOLID`) VALUES (9104, 'Analizor', 1)");
            // Binding to port 0 lets the system pick a free port. The listener is stopped straight
            // away so the device's server channel can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var main = new MainWindow())
            using (var dialogs = Dialogs.Answer(f => Click(f, "deviceSetButton"), f =>
            {
                // One click in the empty last row; the device is typed into the last row it added.
                DataGridView grid = Find<DataGridView>(f, "devicesGridView");
                // Making a cell of the empty last row current is the click that makes the grid add
                // a row.
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["ID"];
                // After that click the row just above NewRowIndex is the one filled in. The row
                // added earlier stays untouched, as the case under test requires.
                DataGridViewRow row = grid.Rows[grid.NewRowIndex - 1];
                row.Cells["ID"].Value = 9103;
                row.Cells["NAME"].Value = "Konelab nou";
                row.Cells["PROTOCOLID"].Value = 7;
                row.Cells["SMARTDEVICEID"].Value = 1;
                row.Cells["COMMUNICATIONTYPE"].Value = "TCP";
                row.Cells["TCPCOMMUNICATIONTYPE"].Value = "SERVER";
                row.Cells["SERVERPORT"].Value = port;
                // Commits the last typed value before saving, as in the test above.
                grid.EndEdit();
                Click(f, "saveButton");
            }))
            {
                main.Show();
                Click(main, "settingsButton");
                // The empty title in the middle is the save message box.
                Assert.Equal(new[] { "Setări", "Aparate conectate", "", "Aparate conectate", "Setări" }, dialogs.Seen);
                // SelectedValue carries the device ID, so the new device is chosen by its ID 9103.
                Find<ComboBox>(main, "deviceComboBox").SelectedValue = 9103;
                Click(main, "connectButton");
                // Waits up to 100 × 50 ms = 5 s for disconnectButton to become enabled. DoEvents
                // lets queued UI work run so the form can update while the loop waits.
                for (int i = 0; i < 100 && !Find<Button>(main, "disconnectButton").Enabled; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                try
                {
                    // The TcpClient constructor throws if the connection is refused. Getting past
                    // this line proves the device's server channel listens on the chosen port.
                    new TcpClient("127.0.0.1", port).Close();
                    // Settings opened again while connected: the combo still shows the connected device.
                    Click(main, "settingsButton");
                    Assert.Equal(9103, Find<ComboBox>(main, "deviceComboBox").SelectedValue);
                }
                finally
                {
                    // Disconnecting in finally closes the channel and its port even when an
                    // assertion above fails.
                    Click(main, "disconnectButton");
                }
            }
            // The device was saved under the ID typed into the grid.
            Assert.Equal("Konelab nou", Db.Exec("SELECT `NAME` FROM `smartdevices` WHERE `ID` = 9103"));
        }

        /// <summary>
        /// "Deschide folderul de date" starts explorer.exe (here a script on PATH that writes down its
        /// argument) on the data folder.
        /// </summary>
        [Fact]
        public void OpenFolder_StartsExplorerOnTheDataFolder()
        {
            // A fresh folder per run keeps the script and its output apart from other runs.
            string bin = Path.Combine(Path.GetTempPath(), "explorer-" + Guid.NewGuid().ToString("N"));
            string seen = Path.Combine(bin, "seen.txt");
            Directory.CreateDirectory(bin);
            // The script writes its first argument to seen.txt. echo adds a trailing newline,
            // which the wait below uses as the sign that the write finished.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$1\" > " + seen + "\n");
            // The script can only be started as a program once it is executable.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first in PATH makes this script the explorer.exe that is found.
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                using (var settings = new Settings())
                {
                    settings.Show();
                    Click(settings, "openFolderButton");
                }
                // Waits up to 100 × 50 ms = 5 s. Checking for the trailing newline as well as for
                // the file's existence avoids reading a half-written file.
                for (int i = 0; i < 100 && !(File.Exists(seen) && File.ReadAllText(seen).EndsWith("\n")); i++)
                {
                    Thread.Sleep(50);
                }
                // TrimEnd removes the newline that echo added, leaving exactly the argument the
                // form passed.
                Assert.Equal(DataFolder, File.ReadAllText(seen).TrimEnd('\n'));
            }
            finally
            {
                // PATH is restored and the folder is removed even on failure, so later tests do
                // not start this script.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void DeleteLogData_DeletesTheCheckedLogFiles()
        {
            // The data folder may not exist yet on a fresh machine, and the log files must be
            // written into it.
            Directory.CreateDirectory(DataFolder);
            string[] files = { "h11-vechi.log", "h11-nou.log", "h11-altul.txt" };
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(DataFolder, file), "log");
            }
            try
            {
                using (var deleteLogData = new DeleteLogData())
                {
                    deleteLogData.Show();
                    CheckedListBox list = Find<CheckedListBox>(deleteLogData, "filesListBox");
                    // Only the two h11- files ending in .log are listed; the .txt file is not
                    // offered. Filtering on the h11- prefix ignores any other logs already in the
                    // folder.
                    Assert.Equal(new[] { "h11-nou.log", "h11-vechi.log" }, list.Items.Cast<string>().Where(f => f.StartsWith("h11-")).OrderBy(f => f));
                    list.SetItemChecked(list.Items.IndexOf("h11-vechi.log"), true);
                    Click(deleteLogData, "deleteButton");

                    Assert.DoesNotContain("h11-vechi.log", list.Items.Cast<string>());
                    // Checked against the files array in order: only the checked log is gone,
                    // while the unchecked log and the .txt file remain.
                    Assert.Equal(new[] { false, true, true }, files.Select(f => File.Exists(Path.Combine(DataFolder, f))));
                }
            }
            finally
            {
                // File.Delete does nothing for a file that no longer exists, so the already
                // deleted log does not break the cleanup.
                foreach (string file in files)
                {
                    File.Delete(Path.Combine(DataFolder, file));
                }
            }
        }

        /// <summary>
        /// The client lists its own tickets, newest first, and sends a new one (a title is required),
        /// which the supervisor lists with its filters empty.
        /// </summary>
        [Fact]
        public void BugReportClient_ListsAndSendsTickets()
        {
            // Resets the tickets to a known set of two for this client and one for the other.
            int client = Tickets();
            using (var bugReport = new bugReportClient())
            using (var dialogs = new Dialogs())
            {
                bugReport.Show();
                DataGridView grid = Find<DataGridView>(bugReport, "tasksGridView");
                // Only this client's two tickets appear. The ticket inserted second is shown
                // first.
                Assert.Equal(new[] { "Nu se conecteaza", "Rezultate lipsa" }, Column(grid, "Titlu"));

                // With the title empty, sending only shows a message and nothing is stored.
                Click(bugReport, "sendButton");
                Assert.Single(dialogs.Seen); // "Completați titlul!"
                Find<TextBox>(bugReport, "titleTextBox").Text = "Eticheta gresita";
                Find<TextBox>(bugReport, "shortTextBox").Text = "Codul de bare nu se citeste";
                Click(bugReport, "sendButton");

                // The new ticket is listed at the top, ahead of the older two.
                Assert.Equal(new[] { "Eticheta gresita", "Nu se conecteaza", "Rezultate lipsa" }, Column(grid, "Titlu"));
                Assert.Equal("NOU", grid.Rows[0].Cells["Status"].Value);
                // Still one message in total: a successful send shows none.
                Assert.Single(dialogs.Seen);
            }
            // The send stored exactly one row for this client, holding the typed description.
            Assert.Equal(1L, Db.Exec("SELECT COUNT(*) FROM `license_db`.`bugTasks` WHERE `CLIENTID` = @p0 AND `SHORT` = 'Codul de bare nu se citeste'", client));
            using (var supervisor = new BugFixingSupervisor())
            {
                supervisor.Show();
                // The supervisor's list, with no filters set, includes the ticket the client just
                // sent.
                Assert.Contains("Eticheta gresita", Column(Find<DataGridView>(supervisor, "dataGridView1"), "TITLE"));
            }
        }

        /// <summary>
        /// The supervisor filters by client and status; starting work on the ticket adds the note,
        /// sets IN LUCRU, and the ticket's details show both.
        /// </summary>
        [Fact]
        public void BugFixingSupervisor_FiltersAndChangesTheStatus()
        {
            int client = Tickets();
            string details = null;
            using (var supervisor = new BugFixingSupervisor())
            using (Dialogs.Answer(Dialogs.Press("saveButton", "detailTextBox", "Preluat de service"), f =>
            {
                // Reads the status label and the note column of the details window before closing
                // it. The test can then check them after the using block ends.
                details = f.Controls.Find("statusLabel", true)[0].Text + "; " + string.Join(", ", Column(Find<DataGridView>(f, "detailsGridView"), "Notă"));
                f.Close();
            }))
            {
                supervisor.Show();
                DataGridView grid = Find<DataGridView>(supervisor, "dataGridView1");
                ComboBox status = Find<ComboBox>(supervisor, "statusSearchComboBox");
                // With no filters, the other client's ticket is listed too.
                Assert.Contains("Alt client", Column(grid, "TITLE"));
                // Filters are changed one after another. The search Nimic with IN LUCRU is an
                // in-between state. The final client filter Laborator, search Glicemia and status
                // NOU leave only the ticket whose description contains that word.
                Find<TextBox>(supervisor, "clientSearch").Text = "Laborator";
                Find<TextBox>(supervisor, "search").Text = "Nimic";
                status.SelectedItem = "IN LUCRU";
                Find<TextBox>(supervisor, "search").Text = "Glicemia";
                status.SelectedItem = "NOU";
                Assert.Equal(new[] { "Rezultate lipsa" }, Column(grid, "TITLE"));
                // TOATE drops the status filter. The client and search filters still leave that
                // one ticket, so start work applies to it.
                status.SelectedItem = "TOATE";
                Assert.True(Find<Button>(supervisor, "startWorkButton").Enabled);

                // Starting work opens a note dialog; the first answer types the note and saves it.
                Click(supervisor, "startWorkButton");
                // The list now shows the same ticket with its new status.
                Assert.Equal(new[] { "IN LUCRU" }, Column(grid, "STATUS"));
                // Opens the ticket's details; the second answer reads them and closes the window.
                Click(supervisor, "viewTaskButton");
            }
            Assert.Equal("Status: IN LUCRU; Preluat de service", details);
            // The statuses are ordered by ID in insert order. The first ticket changed to IN
            // LUCRU, the second was already IN LUCRU, and the other client's ticket stays NOU.
            Assert.Equal("IN LUCRU,IN LUCRU,NOU", Db.Exec("SELECT GROUP_CONCAT(`STATUS` ORDER BY `ID`) FROM `license_db`.`bugTasks` WHERE `CLIENTID` IN (@p0, @p0 + 1)", client));
        }

        /// <summary>
        /// The client of ClientId ("Laborator", as db/license_db.sql loads it) with two tickets, and
        /// another client with one.
        /// </summary>
        private static int Tickets()
        {
            // The client ID comes from the application settings. The second client is that ID + 1.
            int client = int.Parse(ConfigurationManager.AppSettings["ClientId"]);
            // Notes are deleted before tasks because the subquery finds them through the tasks of
            // both clients. Once the tasks are gone it would match nothing.
            Db.Exec("DELETE FROM `license_db`.`bugtaskdetails` WHERE `TASKID` IN (SELECT `ID` FROM `license_db`.`bugTasks` WHERE `CLIENTID` IN (@p0, @p0 + 1))", client);
            Db.Exec("DELETE FROM `license_db`.`bugTasks` WHERE `CLIENTID` IN (@p0, @p0 + 1)", client);
            // Gives client ID + 1 a name, so its ticket belongs to a known client.
            Db.Exec("REPLACE INTO `license_db`.`licenses` (`ID`, `NAME`) VALUES (@p0 + 1, 'Clinica Alta')", client);
            // Inserting in one statement in this order gives ascending IDs. The ordering checks in
            // both ticket tests depend on this.
            Db.Exec("INSERT INTO `license_db`.`bugTasks` (`CLIENTID`, `TITLE`, `SHORT`, `STATUS`) VALUES (@p0, 'Rezultate lipsa', 'Glicemia nu apare', 'NOU'), " +
                "(@p0, 'Nu se conecteaza', 'Portul COM3', 'IN LUCRU'), (@p0 + 1, 'Alt client', 'Imprimanta', 'NOU')", client);
            return client;
        }

        /// <summary>
        /// Enabled state (1/0) of deviceSetButton, bugFixButton, deleteFlesButton, loginButton, logOutButton.
        /// </summary>
        private static string Enabled(Form settings)
        {
            // For example, 11101 means every button except loginButton is enabled.
            return string.Concat(new[] { "deviceSetButton", "bugFixButton", "deleteFlesButton", "loginButton", "logOutButton" }
                .Select(b => Find<Button>(settings, b).Enabled ? "1" : "0"));
        }

        private static string[] Column(DataGridView grid, string column)
        {
            // Every cell in the column must hold a value; a null cell makes ToString throw.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match. A missing name or the wrong
            // control type throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string button)
        {
            // The button's Click handlers run before this returns, including any modal dialog they
            // open. That dialog must be answered by Dialogs, or the call does not come back.
            Find<Button>(form, button).PerformClick();
        }
    }
}
