namespace SmartCommunicator
{
    partial class bugReportClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tasksGridView = new System.Windows.Forms.DataGridView();
            this.titleLabel = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.shortLabel = new System.Windows.Forms.Label();
            this.shortTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.viewTaskButton = new System.Windows.Forms.Button();
            this.supervisorButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tasksGridView
            // 
            this.tasksGridView.AllowUserToAddRows = false;
            this.tasksGridView.AllowUserToDeleteRows = false;
            this.tasksGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.tasksGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tasksGridView.Location = new System.Drawing.Point(12, 12);
            this.tasksGridView.MultiSelect = false;
            this.tasksGridView.Name = "tasksGridView";
            this.tasksGridView.ReadOnly = true;
            this.tasksGridView.RowHeadersVisible = false;
            this.tasksGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tasksGridView.Size = new System.Drawing.Size(676, 230);
            this.tasksGridView.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(12, 252);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "Titlu";
            // 
            // titleTextBox
            // 
            this.titleTextBox.Location = new System.Drawing.Point(12, 270);
            this.titleTextBox.MaxLength = 256;
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(676, 20);
            this.titleTextBox.TabIndex = 2;
            // 
            // shortLabel
            // 
            this.shortLabel.AutoSize = true;
            this.shortLabel.Location = new System.Drawing.Point(12, 297);
            this.shortLabel.Name = "shortLabel";
            this.shortLabel.TabIndex = 3;
            this.shortLabel.Text = "Descriere";
            // 
            // shortTextBox
            // 
            this.shortTextBox.Location = new System.Drawing.Point(12, 315);
            this.shortTextBox.Multiline = true;
            this.shortTextBox.Name = "shortTextBox";
            this.shortTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.shortTextBox.Size = new System.Drawing.Size(676, 80);
            this.shortTextBox.TabIndex = 4;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(12, 410);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(130, 27);
            this.sendButton.TabIndex = 5;
            this.sendButton.Text = "Trimite eroarea";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // viewTaskButton
            // 
            this.viewTaskButton.Location = new System.Drawing.Point(148, 410);
            this.viewTaskButton.Name = "viewTaskButton";
            this.viewTaskButton.Size = new System.Drawing.Size(130, 27);
            this.viewTaskButton.TabIndex = 6;
            this.viewTaskButton.Text = "Vizualizare ticket";
            this.viewTaskButton.UseVisualStyleBackColor = true;
            this.viewTaskButton.Click += new System.EventHandler(this.viewTaskButton_Click);
            // 
            // supervisorButton
            // 
            this.supervisorButton.Location = new System.Drawing.Point(558, 410);
            this.supervisorButton.Name = "supervisorButton";
            this.supervisorButton.Size = new System.Drawing.Size(130, 27);
            this.supervisorButton.TabIndex = 7;
            this.supervisorButton.Text = "Supervizare erori";
            this.supervisorButton.UseVisualStyleBackColor = true;
            this.supervisorButton.Click += new System.EventHandler(this.supervisorButton_Click);
            // 
            // bugReportClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.tasksGridView);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.titleTextBox);
            this.Controls.Add(this.shortLabel);
            this.Controls.Add(this.shortTextBox);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.viewTaskButton);
            this.Controls.Add(this.supervisorButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "bugReportClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raportare erori";
            this.Load += new System.EventHandler(this.bugReportClient_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tasksGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView tasksGridView;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label shortLabel;
        private System.Windows.Forms.TextBox shortTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button viewTaskButton;
        private System.Windows.Forms.Button supervisorButton;
    }
}
