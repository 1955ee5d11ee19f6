namespace SmartCommunicator
{
    partial class LogDetailsSet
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
            this.logInsertScriptCheckBox = new System.Windows.Forms.CheckBox();
            this.resultDataCheckBox = new System.Windows.Forms.CheckBox();
            this.resultSelectCheckBox = new System.Windows.Forms.CheckBox();
            this.resultInsertScriptCheckBox = new System.Windows.Forms.CheckBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // logInsertScriptCheckBox
            // 
            this.logInsertScriptCheckBox.AutoSize = true;
            this.logInsertScriptCheckBox.Location = new System.Drawing.Point(12, 12);
            this.logInsertScriptCheckBox.Name = "logInsertScriptCheckBox";
            this.logInsertScriptCheckBox.TabIndex = 0;
            this.logInsertScriptCheckBox.Text = "Scriptul de inserare în log";
            this.logInsertScriptCheckBox.UseVisualStyleBackColor = true;
            // 
            // resultDataCheckBox
            // 
            this.resultDataCheckBox.AutoSize = true;
            this.resultDataCheckBox.Location = new System.Drawing.Point(12, 37);
            this.resultDataCheckBox.Name = "resultDataCheckBox";
            this.resultDataCheckBox.TabIndex = 1;
            this.resultDataCheckBox.Text = "Datele rezultatelor primite";
            this.resultDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // resultSelectCheckBox
            // 
            this.resultSelectCheckBox.AutoSize = true;
            this.resultSelectCheckBox.Location = new System.Drawing.Point(12, 62);
            this.resultSelectCheckBox.Name = "resultSelectCheckBox";
            this.resultSelectCheckBox.TabIndex = 2;
            this.resultSelectCheckBox.Text = "Select-ul de căutare a recepției";
            this.resultSelectCheckBox.UseVisualStyleBackColor = true;
            // 
            // resultInsertScriptCheckBox
            // 
            this.resultInsertScriptCheckBox.AutoSize = true;
            this.resultInsertScriptCheckBox.Location = new System.Drawing.Point(12, 87);
            this.resultInsertScriptCheckBox.Name = "resultInsertScriptCheckBox";
            this.resultInsertScriptCheckBox.TabIndex = 3;
            this.resultInsertScriptCheckBox.Text = "Scriptul de salvare a rezultatelor";
            this.resultInsertScriptCheckBox.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(188, 120);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(100, 27);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "Salvare";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // LogDetailsSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 160);
            this.Controls.Add(this.logInsertScriptCheckBox);
            this.Controls.Add(this.resultDataCheckBox);
            this.Controls.Add(this.resultSelectCheckBox);
            this.Controls.Add(this.resultInsertScriptCheckBox);
            this.Controls.Add(this.saveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogDetailsSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalii log";
            this.Load += new System.EventHandler(this.LogDetailsSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox logInsertScriptCheckBox;
        private System.Windows.Forms.CheckBox resultDataCheckBox;
        private System.Windows.Forms.CheckBox resultSelectCheckBox;
        private System.Windows.Forms.CheckBox resultInsertScriptCheckBox;
        private System.Windows.Forms.Button saveButton;
    }
}
