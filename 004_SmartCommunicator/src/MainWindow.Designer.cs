namespace SmartCommunicator
{
    partial class MainWindow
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
            this.deviceLabel = new System.Windows.Forms.Label();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.disconnectButton = new System.Windows.Forms.Button();
            this.settingsButton = new System.Windows.Forms.Button();
            this.connectionLabel = new System.Windows.Forms.Label();
            this.adapterStateLabel = new System.Windows.Forms.Label();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.barcodeTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.sendWithResultsCheckBox = new System.Windows.Forms.CheckBox();
            this.importButton = new System.Windows.Forms.Button();
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // deviceLabel
            // 
            this.deviceLabel.AutoSize = true;
            this.deviceLabel.Location = new System.Drawing.Point(12, 16);
            this.deviceLabel.Name = "deviceLabel";
            this.deviceLabel.TabIndex = 0;
            this.deviceLabel.Text = "Aparat";
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceComboBox.FormattingEnabled = true;
            this.deviceComboBox.Location = new System.Drawing.Point(65, 12);
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.Size = new System.Drawing.Size(300, 21);
            this.deviceComboBox.TabIndex = 1;
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(380, 10);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(100, 27);
            this.connectButton.TabIndex = 2;
            this.connectButton.Text = "Conectare";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // disconnectButton
            // 
            this.disconnectButton.Location = new System.Drawing.Point(486, 10);
            this.disconnectButton.Name = "disconnectButton";
            this.disconnectButton.Size = new System.Drawing.Size(100, 27);
            this.disconnectButton.TabIndex = 3;
            this.disconnectButton.Text = "Deconectare";
            this.disconnectButton.UseVisualStyleBackColor = true;
            this.disconnectButton.Click += new System.EventHandler(this.disconnectButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsButton.Location = new System.Drawing.Point(688, 10);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(100, 27);
            this.settingsButton.TabIndex = 4;
            this.settingsButton.Text = "Setări";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // connectionLabel
            // 
            this.connectionLabel.AutoSize = true;
            this.connectionLabel.Location = new System.Drawing.Point(12, 48);
            this.connectionLabel.Name = "connectionLabel";
            this.connectionLabel.TabIndex = 5;
            this.connectionLabel.Text = "Conexiune: -";
            // 
            // adapterStateLabel
            // 
            this.adapterStateLabel.AutoSize = true;
            this.adapterStateLabel.Location = new System.Drawing.Point(250, 48);
            this.adapterStateLabel.Name = "adapterStateLabel";
            this.adapterStateLabel.TabIndex = 6;
            this.adapterStateLabel.Text = "Stare: -";
            // 
            // barcodeLabel
            // 
            this.barcodeLabel.AutoSize = true;
            this.barcodeLabel.Location = new System.Drawing.Point(12, 80);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.TabIndex = 7;
            this.barcodeLabel.Text = "Coduri de bare";
            // 
            // barcodeTextBox
            // 
            this.barcodeTextBox.Location = new System.Drawing.Point(100, 77);
            this.barcodeTextBox.Name = "barcodeTextBox";
            this.barcodeTextBox.Size = new System.Drawing.Size(280, 20);
            this.barcodeTextBox.TabIndex = 8;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(386, 75);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(90, 27);
            this.sendButton.TabIndex = 9;
            this.sendButton.Text = "Trimite";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // sendWithResultsCheckBox
            // 
            this.sendWithResultsCheckBox.AutoSize = true;
            this.sendWithResultsCheckBox.Location = new System.Drawing.Point(486, 79);
            this.sendWithResultsCheckBox.Name = "sendWithResultsCheckBox";
            this.sendWithResultsCheckBox.TabIndex = 10;
            this.sendWithResultsCheckBox.Text = "Trimite și cu rezultate";
            this.sendWithResultsCheckBox.UseVisualStyleBackColor = true;
            this.sendWithResultsCheckBox.CheckedChanged += new System.EventHandler(this.sendWithResultsCheckBox_CheckedChanged);
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Location = new System.Drawing.Point(688, 75);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(100, 27);
            this.importButton.TabIndex = 11;
            this.importButton.Text = "Import";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // logTextBox
            // 
            this.logTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.logTextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.logTextBox.Location = new System.Drawing.Point(12, 110);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox.Size = new System.Drawing.Size(776, 438);
            this.logTextBox.TabIndex = 12;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.deviceLabel);
            this.Controls.Add(this.deviceComboBox);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.disconnectButton);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.connectionLabel);
            this.Controls.Add(this.adapterStateLabel);
            this.Controls.Add(this.barcodeLabel);
            this.Controls.Add(this.barcodeTextBox);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.sendWithResultsCheckBox);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.logTextBox);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartCommunicator";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Button disconnectButton;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.Label connectionLabel;
        private System.Windows.Forms.Label adapterStateLabel;
        private System.Windows.Forms.Label barcodeLabel;
        private System.Windows.Forms.TextBox barcodeTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.CheckBox sendWithResultsCheckBox;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.TextBox logTextBox;
    }
}
