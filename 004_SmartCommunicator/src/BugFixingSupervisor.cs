/*
 * Shows bug tasks with their client license names in a grid, filtered by client name,
 * short-description text and status, and lets the user view a task or set it to refused, in-work
 * or resolved. Every filter change goes through upLoaddata, which rebuilds the SQL, runs it
 * through DBModule.ExecuteWebQuery, binds the result and enables or disables the grid and action
 * buttons. The selected task ID is carried by the hidden criteriaId text box. Row entry writes it,
 * and each action handler reads it to open a modal dialog, then reloads the grid with that ID
 * reselected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FENRATRA.common;
using SmartCommunicator.Common;

namespace SmartCommunicator
{
    public class BugFixingSupervisor : Form
    {
        private DataGridView dataGridView1;
        private Label moduleTitle;
        private PictureBox moduleImage;
        private Button viewTaskButton;
        private Button declineButton;
        private Button startWorkButton;
        private Button resolvedTaskButton;
        /// <summary>
        /// Hidden text box holding the selected task's ID as text, or "0" after an empty result;
        /// action handlers pass it to dialogs and convert it back to int to reselect the row.
        /// </summary>
        private TextBox criteriaId;

        //Client and Search Filter
        private GroupBox groupBox1;
        private ComboBox statusSearchComboBox;
        private TextBox clientSearch;
        private Label clientLabel;
        private Button searchButton;
        private TextBox search;
        private Label searchLabel;
        private Label statusLabel;
        /// <summary>
        /// Set true when a query returns rows and false when it returns none.
        /// </summary>
        private bool founddata = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BugFixingSupervisor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Doubles backslashes first and then single quotes, so a value can sit inside a
        /// single-quoted SQL literal; O'Neil becomes O''Neil. Null becomes an empty string, and
        /// LIKE '%%' then matches every non-null value.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the query from all current filter controls on every call and sorts newest task
        /// first. With rows, it binds them and selects the row whose ID is modifiedID. Otherwise it
        /// clears the grid and disables it along with the action buttons.
        /// </summary>
        public void upLoaddata(int modifiedID)
        {
            //modifiedId is used to check the rowselected for  datagridview after select method.
            //During the initialization  modifiedID is zero, and row selected is none.

            string strSqlSelect = "SELECT `bugTasks`.`ID` AS `ID`, `licenses`.`NAME` AS `CLIENTNAME`, `bugTasks`.`TITLE` AS `TITLE`, `bugTasks`.`SHORT` AS `SHORT`, `bugTasks`.`STATUS` AS `STATUS` "
                + "FROM `bugTasks` "
                + "LEFT JOIN `licenses` ON `licenses`.`ID` = `bugTasks`.`CLIENTID` "
                + "WHERE `licenses`.`NAME` LIKE '%" + escapeSqlValue(clientSearch.Text) + "%' AND `bugTasks`.`SHORT` LIKE '%" + escapeSqlValue(search.Text) + "%' ";

            // "TOATE" is the all-statuses entry, so only the other entries add a STATUS condition.
            if (statusSearchComboBox.SelectedItem != "TOATE")
            {
                strSqlSelect += "AND `bugTasks`.`STATUS` = '" + escapeSqlValue(statusSearchComboBox.SelectedItem?.ToString()) + "' ";
            }

            strSqlSelect += "ORDER BY `bugTasks`.`ID` DESC";

            // The returned columns keep the SQL aliases (ID, CLIENTNAME, TITLE, SHORT, STATUS),
            // which the header lookups below rely on.
            DataTable A = DBModule.ExecuteWebQuery(strSqlSelect);
            if (A.Rows.Count > 0)
            {
                dataGridView1.DataSource = A;
                dataGridView1.Columns["ID"].HeaderText = "ID";
                dataGridView1.Columns["CLIENTNAME"].HeaderText = "Nume client";
                dataGridView1.Columns["TITLE"].HeaderText = "Titlu";
                dataGridView1.Columns["SHORT"].HeaderText = "Descriere scurtă";
                dataGridView1.Columns["STATUS"].HeaderText = "Status";

                // ID stays in the bound table for row lookup and criteriaId but is not shown.
                dataGridView1.Columns["ID"].Visible = false;

                DataGridViewUtils.SelectRow(dataGridView1, modifiedID, "ID");

                founddata = true;
                // The grid is bound to a DataTable, so each bound item is a DataRowView. Reading
                // SelectedRows[0] expects SelectRow to have left a row selected.
                DataRow dataFromRow = ((DataRowView)dataGridView1.SelectedRows[0].DataBoundItem).Row;
                if (dataFromRow == null) return;

                // Re-enabled here because an earlier empty result disables them.
                dataGridView1.Enabled = true;
                viewTaskButton.Enabled = true;
                declineButton.Enabled = true;
                startWorkButton.Enabled = true;
                resolvedTaskButton.Enabled = true;
                writeDataToComponents(dataFromRow);

            }
            else
            {
                // "0" keeps criteriaId convertible by Convert.ToInt32 in the action handlers.
                criteriaId.Text = "0";
                founddata = false;
                dataGridView1.DataSource = null;
                
                dataGridView1.Enabled = false;
                deactivateActionButtons();
            }
        }

        private void deactivateActionButtons()
        {
            viewTaskButton.Enabled = false;
            declineButton.Enabled = false;
            startWorkButton.Enabled = false;
            resolvedTaskButton.Enabled = false;
        }

        /// <summary>
        /// Only the ID is copied; the other columns stay visible in the grid itself.
        /// </summary>
        public void writeDataToComponents(System.Data.DataRow dataFromRow)
        {
            criteriaId.Text = dataFromRow["ID"].ToString();
        }

        /// <summary>
        /// Opens the details dialog modally for the current criteriaId; the grid is not reloaded
        /// afterwards.
        /// </summary>
        private void viewTaskButton_Click(object sender, EventArgs e)
        {
            viewTaskDetails taskDetails = new viewTaskDetails();
            taskDetails.TaskId = criteriaId.Text;
            taskDetails.ShowDialog();
        }

        private void declineButton_Click(object sender, EventArgs e)
        {
            //a new bug has been decline!
            BugTaskDetailAdd bugDetailsAdd = new BugTaskDetailAdd();
            bugDetailsAdd.TaskId = criteriaId.Text;
            bugDetailsAdd.NewStatus = "REFUZAT";
            bugDetailsAdd.ShowDialog();
            // Runs after the modal dialog closes, reloading with the same task reselected by ID so
            // its row reflects the current database state.
            upLoaddata(Convert.ToInt32(criteriaId.Text));
        }

        private void startWorkButton_Click(object sender, EventArgs e)
        {
            //start work on selectedTask!
            BugTaskDetailAdd bugDetailsAdd = new BugTaskDetailAdd();
            bugDetailsAdd.TaskId = criteriaId.Text;
            // Same flow as the decline handler, with "IN LUCRU" as the status given to the dialog.
            bugDetailsAdd.NewStatus = "IN LUCRU";
            bugDetailsAdd.ShowDialog();
            upLoaddata(Convert.ToInt32(criteriaId.Text));
        }

        private void resolvedTaskButton_Click(object sender, EventArgs e)
        {
            //definitively resolved selectedTask!
            BugTaskDetailAdd bugDetailsAdd = new BugTaskDetailAdd();
            bugDetailsAdd.TaskId = criteriaId.Text;
            // Same flow again, with "REZOLVAT" as the status.
            bugDetailsAdd.NewStatus = "REZOLVAT";
            bugDetailsAdd.ShowDialog();
            upLoaddata(Convert.ToInt32(criteriaId.Text));
        }

        public void colorComponentsColor()
        {
            viewTaskButton.ForeColor = Color.FromArgb(0, 74, 127);
            declineButton.ForeColor = Color.FromArgb(200, 68, 54);
            resolvedTaskButton.ForeColor = Color.FromArgb(96, 88, 45);
            startWorkButton.ForeColor = Color.FromArgb(0, 43, 73);
            moduleTitle.ForeColor = Color.FromArgb(119, 0, 0);
            clientLabel.ForeColor = Color.FromArgb(119, 0, 0);
            statusLabel.ForeColor = Color.FromArgb(119, 0, 0);
            searchLabel.ForeColor = Color.FromArgb(119, 0, 0);
            search.ForeColor = Color.FromArgb(119, 0, 0);
            clientSearch.ForeColor = Color.FromArgb(119, 0, 0);
            statusSearchComboBox.ForeColor = Color.FromArgb(119, 0, 0);
            searchButton.ForeColor = Color.FromArgb(201, 54, 54);
        }

        /// <summary>
        /// Styling comes first, then the status filter is set to "TOATE" before the first load.
        /// Setting SelectedItem raises SelectedIndexChanged when the selection changes, and that
        /// handler also calls upLoaddata(0).
        /// </summary>
        private void BugFixingSupervisor_Load(object sender, EventArgs e)
        {
            colorComponentsColor();
            DataGridFormatStyle.StyleDatagridviews(dataGridView1);
            statusSearchComboBox.SelectedItem = "TOATE";
            upLoaddata(0); // pass a zero int in order to not select a row when loading the window 
        }

        /// <summary>
        /// Keeps criteriaId in step with whichever row becomes current. A negative RowIndex is
        /// skipped, and any exception, such as a bound item that is not a DataRowView, is shown in
        /// a message box.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                try
                {
                    DataRow dataFromRow = ((DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Row;
                    if (dataFromRow == null) return;
                    writeDataToComponents(dataFromRow);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// Validated fires when focus leaves the box, so the grid reloads with no row preselected.
        /// </summary>
        private void clientSearch_Validated(object sender, EventArgs e)
        {
            upLoaddata(0);
        }

        private void search_Validated(object sender, EventArgs e)
        {
            upLoaddata(0);
        }

        /// <summary>
        /// Wired to both filter text boxes, so pressing Enter reloads without leaving the box.
        /// </summary>
        private void search_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                clientSearch_Validated(sender, e);
            }
        }

        private void statusSearchComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            upLoaddata(0);
        }

        /// <summary>
        /// Clears all three filters. The text boxes have no change handler, so the reload comes
        /// only through the status combo's SelectedIndexChanged when its selection actually
        /// changes.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            clientSearch.Clear();
            search.Clear();
            statusSearchComboBox.SelectedItem = "TOATE";
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BugFixingSupervisor));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.moduleImage = new System.Windows.Forms.PictureBox();
            this.viewTaskButton = new System.Windows.Forms.Button();
            this.declineButton = new System.Windows.Forms.Button();
            this.startWorkButton = new System.Windows.Forms.Button();
            this.resolvedTaskButton = new System.Windows.Forms.Button();
            this.criteriaId = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.search = new System.Windows.Forms.TextBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.clientSearch = new System.Windows.Forms.TextBox();
            this.clientLabel = new System.Windows.Forms.Label();
            this.statusSearchComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleImage)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(13, 145);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 25;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(775, 241);
            this.dataGridView1.TabIndex = 158;
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            // 
            // moduleTitle
            // 
            this.moduleTitle.AutoSize = true;
            this.moduleTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moduleTitle.Location = new System.Drawing.Point(68, 26);
            this.moduleTitle.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.moduleTitle.Name = "moduleTitle";
            this.moduleTitle.Size = new System.Drawing.Size(130, 22);
            this.moduleTitle.TabIndex = 157;
            this.moduleTitle.Text = "Erori raportate";
            // 
            // moduleImage
            // 
            this.moduleImage.Image = ((System.Drawing.Image)(resources.GetObject("moduleImage.Image")));
            this.moduleImage.Location = new System.Drawing.Point(18, 13);
            this.moduleImage.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.moduleImage.Name = "moduleImage";
            this.moduleImage.Size = new System.Drawing.Size(40, 40);
            this.moduleImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.moduleImage.TabIndex = 156;
            this.moduleImage.TabStop = false;
            // 
            // viewTaskButton
            // 
            this.viewTaskButton.BackColor = System.Drawing.SystemColors.Control;
            this.viewTaskButton.FlatAppearance.BorderSize = 0;
            this.viewTaskButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.viewTaskButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewTaskButton.Image = ((System.Drawing.Image)(resources.GetObject("viewTaskButton.Image")));
            this.viewTaskButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.viewTaskButton.Location = new System.Drawing.Point(12, 392);
            this.viewTaskButton.Name = "viewTaskButton";
            this.viewTaskButton.Size = new System.Drawing.Size(154, 36);
            this.viewTaskButton.TabIndex = 162;
            this.viewTaskButton.TabStop = false;
            this.viewTaskButton.Text = "Vizualizare ticket";
            this.viewTaskButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.viewTaskButton.UseVisualStyleBackColor = false;
            this.viewTaskButton.Click += new System.EventHandler(this.viewTaskButton_Click);
            // 
            // declineButton
            // 
            this.declineButton.BackColor = System.Drawing.SystemColors.Control;
            this.declineButton.FlatAppearance.BorderSize = 0;
            this.declineButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.declineButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.declineButton.Image = ((System.Drawing.Image)(resources.GetObject("declineButton.Image")));
            this.declineButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.declineButton.Location = new System.Drawing.Point(216, 392);
            this.declineButton.Name = "declineButton";
            this.declineButton.Size = new System.Drawing.Size(157, 36);
            this.declineButton.TabIndex = 163;
            this.declineButton.TabStop = false;
            this.declineButton.Text = "Refuzare ticket";
            this.declineButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.declineButton.UseVisualStyleBackColor = false;
            this.declineButton.Click += new System.EventHandler(this.declineButton_Click);
            // 
            // startWorkButton
            // 
            this.startWorkButton.BackColor = System.Drawing.SystemColors.Control;
            this.startWorkButton.FlatAppearance.BorderSize = 0;
            this.startWorkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startWorkButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startWorkButton.Image = ((System.Drawing.Image)(resources.GetObject("startWorkButton.Image")));
            this.startWorkButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startWorkButton.Location = new System.Drawing.Point(423, 392);
            this.startWorkButton.Name = "startWorkButton";
            this.startWorkButton.Size = new System.Drawing.Size(157, 36);
            this.startWorkButton.TabIndex = 164;
            this.startWorkButton.TabStop = false;
            this.startWorkButton.Text = "Acceptare ticket";
            this.startWorkButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.startWorkButton.UseVisualStyleBackColor = false;
            this.startWorkButton.Click += new System.EventHandler(this.startWorkButton_Click);
            // 
            // resolvedTaskButton
            // 
            this.resolvedTaskButton.BackColor = System.Drawing.SystemColors.Control;
            this.resolvedTaskButton.FlatAppearance.BorderSize = 0;
            this.resolvedTaskButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.resolvedTaskButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resolvedTaskButton.Image = ((System.Drawing.Image)(resources.GetObject("resolvedTaskButton.Image")));
            this.resolvedTaskButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resolvedTaskButton.Location = new System.Drawing.Point(630, 392);
            this.resolvedTaskButton.Name = "resolvedTaskButton";
            this.resolvedTaskButton.Size = new System.Drawing.Size(157, 36);
            this.resolvedTaskButton.TabIndex = 165;
            this.resolvedTaskButton.TabStop = false;
            this.resolvedTaskButton.Text = "Ticket rezolvat";
            this.resolvedTaskButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resolvedTaskButton.UseVisualStyleBackColor = false;
            this.resolvedTaskButton.Click += new System.EventHandler(this.resolvedTaskButton_Click);
            // 
            // criteriaId
            // 
            this.criteriaId.Location = new System.Drawing.Point(271, 13);
            this.criteriaId.Name = "criteriaId";
            this.criteriaId.Size = new System.Drawing.Size(100, 20);
            this.criteriaId.TabIndex = 167;
            this.criteriaId.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.searchButton);
            this.groupBox1.Controls.Add(this.search);
            this.groupBox1.Controls.Add(this.searchLabel);
            this.groupBox1.Controls.Add(this.statusLabel);
            this.groupBox1.Controls.Add(this.clientSearch);
            this.groupBox1.Controls.Add(this.clientLabel);
            this.groupBox1.Controls.Add(this.statusSearchComboBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(776, 80);
            this.groupBox1.TabIndex = 168;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "   Filtrare   ";
            // 
            // searchButton
            // 
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchButton.Image = ((System.Drawing.Image)(resources.GetObject("searchButton.Image")));
            this.searchButton.Location = new System.Drawing.Point(609, 20);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(161, 41);
            this.searchButton.TabIndex = 166;
            this.searchButton.TabStop = false;
            this.searchButton.Text = " Șterge toate filtrele";
            this.searchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // search
            // 
            this.search.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.search.Location = new System.Drawing.Point(327, 39);
            this.search.MaxLength = 256;
            this.search.Name = "search";
            this.search.Size = new System.Drawing.Size(276, 21);
            this.search.TabIndex = 164;
            this.search.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.search_KeyPress);
            this.search.Validated += new System.EventHandler(this.search_Validated);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.Location = new System.Drawing.Point(327, 20);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(52, 16);
            this.searchLabel.TabIndex = 165;
            this.searchLabel.Text = "Căutare";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.Location = new System.Drawing.Point(187, 20);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(45, 16);
            this.statusLabel.TabIndex = 163;
            this.statusLabel.Text = "Status";
            // 
            // clientSearch
            // 
            this.clientSearch.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientSearch.Location = new System.Drawing.Point(16, 39);
            this.clientSearch.MaxLength = 256;
            this.clientSearch.Name = "clientSearch";
            this.clientSearch.Size = new System.Drawing.Size(158, 21);
            this.clientSearch.TabIndex = 161;
            this.clientSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.search_KeyPress);
            this.clientSearch.Validated += new System.EventHandler(this.clientSearch_Validated);
            // 
            // clientLabel
            // 
            this.clientLabel.AutoSize = true;
            this.clientLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientLabel.Location = new System.Drawing.Point(16, 20);
            this.clientLabel.Name = "clientLabel";
            this.clientLabel.Size = new System.Drawing.Size(40, 16);
            this.clientLabel.TabIndex = 162;
            this.clientLabel.Text = "Client";
            // 
            // statusSearchComboBox
            // 
            this.statusSearchComboBox.FormattingEnabled = true;
            this.statusSearchComboBox.Items.AddRange(new object[] {
            "TOATE",
            "NOU",
            "REFUZAT"});
            this.statusSearchComboBox.Location = new System.Drawing.Point(190, 39);
            this.statusSearchComboBox.Name = "statusSearchComboBox";
            this.statusSearchComboBox.Size = new System.Drawing.Size(121, 21);
            this.statusSearchComboBox.TabIndex = 0;
            this.statusSearchComboBox.SelectedIndexChanged += new System.EventHandler(this.statusSearchComboBox_SelectedIndexChanged);
            // 
            // BugFixingSupervisor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.criteriaId);
            this.Controls.Add(this.resolvedTaskButton);
            this.Controls.Add(this.startWorkButton);
            this.Controls.Add(this.declineButton);
            this.Controls.Add(this.viewTaskButton);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.moduleTitle);
            this.Controls.Add(this.moduleImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BugFixingSupervisor";
            this.Text = "Erori raportate";
            this.Load += new System.EventHandler(this.BugFixingSupervisor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleImage)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
