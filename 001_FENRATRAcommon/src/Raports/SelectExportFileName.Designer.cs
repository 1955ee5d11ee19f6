namespace FENRATRA.common.Raports
{
    partial class SelectExportFileName
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectExportFileName));
            this.fileLabel = new System.Windows.Forms.Label();
            this.startExportButton = new System.Windows.Forms.Button();
            this.folderButton = new System.Windows.Forms.Button();
            this.exportFilename = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.fileTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.pictureBoxText = new System.Windows.Forms.PictureBox();
            this.radioButtonTxt = new System.Windows.Forms.RadioButton();
            this.pictureBoxXml = new System.Windows.Forms.PictureBox();
            this.radioButtonXml = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButtonHtml = new System.Windows.Forms.RadioButton();
            this.pictureBoxCsv = new System.Windows.Forms.PictureBox();
            this.pictureBoxXls = new System.Windows.Forms.PictureBox();
            this.pictureBoxDoc = new System.Windows.Forms.PictureBox();
            this.pictureBoxPdf = new System.Windows.Forms.PictureBox();
            this.radioButtonWord = new System.Windows.Forms.RadioButton();
            this.radioButtonXLS = new System.Windows.Forms.RadioButton();
            this.radioButtonCSV = new System.Windows.Forms.RadioButton();
            this.radioButtonPdf = new System.Windows.Forms.RadioButton();
            this.fileTypeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxXml)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCsv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxXls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPdf)).BeginInit();
            this.SuspendLayout();
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.Location = new System.Drawing.Point(10, 15);
            this.fileLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(144, 15);
            this.fileLabel.TabIndex = 50;
            this.fileLabel.Text = "Denumire și locație fișier";
            // 
            // startExportButton
            // 
            this.startExportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.startExportButton.FlatAppearance.BorderSize = 0;
            this.startExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startExportButton.Image = ((System.Drawing.Image)(resources.GetObject("startExportButton.Image")));
            this.startExportButton.Location = new System.Drawing.Point(683, 27);
            this.startExportButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.startExportButton.Name = "startExportButton";
            this.startExportButton.Size = new System.Drawing.Size(32, 32);
            this.startExportButton.TabIndex = 77;
            this.startExportButton.UseVisualStyleBackColor = true;
            // 
            // folderButton
            // 
            this.folderButton.FlatAppearance.BorderSize = 0;
            this.folderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.folderButton.Image = ((System.Drawing.Image)(resources.GetObject("folderButton.Image")));
            this.folderButton.Location = new System.Drawing.Point(589, 28);
            this.folderButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.folderButton.Name = "folderButton";
            this.folderButton.Size = new System.Drawing.Size(32, 32);
            this.folderButton.TabIndex = 76;
            this.folderButton.UseVisualStyleBackColor = true;
            this.folderButton.Click += new System.EventHandler(this.folderButton_Click);
            // 
            // exportFilename
            // 
            this.exportFilename.Location = new System.Drawing.Point(14, 36);
            this.exportFilename.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.exportFilename.Name = "exportFilename";
            this.exportFilename.Size = new System.Drawing.Size(567, 21);
            this.exportFilename.TabIndex = 75;
            this.exportFilename.TextChanged += new System.EventHandler(this.exportFilename_TextChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(636, 27);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 32);
            this.button1.TabIndex = 78;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // fileTypeGroupBox
            // 
            this.fileTypeGroupBox.Controls.Add(this.pictureBoxText);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonTxt);
            this.fileTypeGroupBox.Controls.Add(this.pictureBoxXml);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonXml);
            this.fileTypeGroupBox.Controls.Add(this.pictureBox1);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonHtml);
            this.fileTypeGroupBox.Controls.Add(this.pictureBoxCsv);
            this.fileTypeGroupBox.Controls.Add(this.pictureBoxXls);
            this.fileTypeGroupBox.Controls.Add(this.pictureBoxDoc);
            this.fileTypeGroupBox.Controls.Add(this.pictureBoxPdf);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonWord);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonXLS);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonCSV);
            this.fileTypeGroupBox.Controls.Add(this.radioButtonPdf);
            this.fileTypeGroupBox.Location = new System.Drawing.Point(14, 66);
            this.fileTypeGroupBox.Name = "fileTypeGroupBox";
            this.fileTypeGroupBox.Size = new System.Drawing.Size(702, 122);
            this.fileTypeGroupBox.TabIndex = 79;
            this.fileTypeGroupBox.TabStop = false;
            this.fileTypeGroupBox.Text = "    Tip fișier    ";
            // 
            // pictureBoxText
            // 
            this.pictureBoxText.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxText.Image")));
            this.pictureBoxText.Location = new System.Drawing.Point(640, 55);
            this.pictureBoxText.Name = "pictureBoxText";
            this.pictureBoxText.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxText.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxText.TabIndex = 13;
            this.pictureBoxText.TabStop = false;
            this.pictureBoxText.Click += new System.EventHandler(this.pictureBoxText_Click);
            // 
            // radioButtonTxt
            // 
            this.radioButtonTxt.AutoSize = true;
            this.radioButtonTxt.Location = new System.Drawing.Point(640, 30);
            this.radioButtonTxt.Name = "radioButtonTxt";
            this.radioButtonTxt.Size = new System.Drawing.Size(46, 19);
            this.radioButtonTxt.TabIndex = 12;
            this.radioButtonTxt.TabStop = true;
            this.radioButtonTxt.Text = "Text";
            this.radioButtonTxt.UseVisualStyleBackColor = true;
            this.radioButtonTxt.CheckedChanged += new System.EventHandler(this.radioButtonTxt_CheckedChanged);
            // 
            // pictureBoxXml
            // 
            this.pictureBoxXml.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxXml.Image")));
            this.pictureBoxXml.Location = new System.Drawing.Point(536, 55);
            this.pictureBoxXml.Name = "pictureBoxXml";
            this.pictureBoxXml.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxXml.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxXml.TabIndex = 11;
            this.pictureBoxXml.TabStop = false;
            this.pictureBoxXml.Click += new System.EventHandler(this.pictureBoxXml_Click);
            // 
            // radioButtonXml
            // 
            this.radioButtonXml.AutoSize = true;
            this.radioButtonXml.Location = new System.Drawing.Point(536, 30);
            this.radioButtonXml.Name = "radioButtonXml";
            this.radioButtonXml.Size = new System.Drawing.Size(48, 19);
            this.radioButtonXml.TabIndex = 10;
            this.radioButtonXml.TabStop = true;
            this.radioButtonXml.Text = "XML";
            this.radioButtonXml.UseVisualStyleBackColor = true;
            this.radioButtonXml.CheckedChanged += new System.EventHandler(this.radioButtonXml_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(432, 55);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // radioButtonHtml
            // 
            this.radioButtonHtml.AutoSize = true;
            this.radioButtonHtml.Location = new System.Drawing.Point(432, 30);
            this.radioButtonHtml.Name = "radioButtonHtml";
            this.radioButtonHtml.Size = new System.Drawing.Size(90, 19);
            this.radioButtonHtml.TabIndex = 8;
            this.radioButtonHtml.TabStop = true;
            this.radioButtonHtml.Text = "Pagina web";
            this.radioButtonHtml.UseVisualStyleBackColor = true;
            this.radioButtonHtml.CheckedChanged += new System.EventHandler(this.radioButtonHtml_CheckedChanged);
            // 
            // pictureBoxCsv
            // 
            this.pictureBoxCsv.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCsv.Image")));
            this.pictureBoxCsv.Location = new System.Drawing.Point(120, 55);
            this.pictureBoxCsv.Name = "pictureBoxCsv";
            this.pictureBoxCsv.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxCsv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCsv.TabIndex = 7;
            this.pictureBoxCsv.TabStop = false;
            this.pictureBoxCsv.Click += new System.EventHandler(this.pictureBoxCsv_Click);
            // 
            // pictureBoxXls
            // 
            this.pictureBoxXls.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxXls.Image")));
            this.pictureBoxXls.Location = new System.Drawing.Point(224, 55);
            this.pictureBoxXls.Name = "pictureBoxXls";
            this.pictureBoxXls.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxXls.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxXls.TabIndex = 6;
            this.pictureBoxXls.TabStop = false;
            this.pictureBoxXls.Click += new System.EventHandler(this.pictureBoxXls_Click);
            // 
            // pictureBoxDoc
            // 
            this.pictureBoxDoc.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoc.Image")));
            this.pictureBoxDoc.Location = new System.Drawing.Point(328, 55);
            this.pictureBoxDoc.Name = "pictureBoxDoc";
            this.pictureBoxDoc.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxDoc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDoc.TabIndex = 5;
            this.pictureBoxDoc.TabStop = false;
            this.pictureBoxDoc.Click += new System.EventHandler(this.pictureBoxDoc_Click);
            // 
            // pictureBoxPdf
            // 
            this.pictureBoxPdf.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPdf.Image")));
            this.pictureBoxPdf.Location = new System.Drawing.Point(16, 55);
            this.pictureBoxPdf.Name = "pictureBoxPdf";
            this.pictureBoxPdf.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxPdf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPdf.TabIndex = 4;
            this.pictureBoxPdf.TabStop = false;
            this.pictureBoxPdf.Click += new System.EventHandler(this.pictureBoxPdf_Click);
            // 
            // radioButtonWord
            // 
            this.radioButtonWord.AutoSize = true;
            this.radioButtonWord.Location = new System.Drawing.Point(328, 30);
            this.radioButtonWord.Name = "radioButtonWord";
            this.radioButtonWord.Size = new System.Drawing.Size(54, 19);
            this.radioButtonWord.TabIndex = 3;
            this.radioButtonWord.TabStop = true;
            this.radioButtonWord.Text = "Word";
            this.radioButtonWord.UseVisualStyleBackColor = true;
            this.radioButtonWord.CheckedChanged += new System.EventHandler(this.radioButtonWord_CheckedChanged);
            // 
            // radioButtonXLS
            // 
            this.radioButtonXLS.AutoSize = true;
            this.radioButtonXLS.Location = new System.Drawing.Point(224, 30);
            this.radioButtonXLS.Name = "radioButtonXLS";
            this.radioButtonXLS.Size = new System.Drawing.Size(54, 19);
            this.radioButtonXLS.TabIndex = 2;
            this.radioButtonXLS.TabStop = true;
            this.radioButtonXLS.Text = "Excel";
            this.radioButtonXLS.UseVisualStyleBackColor = true;
            this.radioButtonXLS.CheckedChanged += new System.EventHandler(this.radioButtonXLS_CheckedChanged);
            // 
            // radioButtonCSV
            // 
            this.radioButtonCSV.AutoSize = true;
            this.radioButtonCSV.Location = new System.Drawing.Point(120, 32);
            this.radioButtonCSV.Name = "radioButtonCSV";
            this.radioButtonCSV.Size = new System.Drawing.Size(49, 19);
            this.radioButtonCSV.TabIndex = 1;
            this.radioButtonCSV.TabStop = true;
            this.radioButtonCSV.Text = "CSV";
            this.radioButtonCSV.UseVisualStyleBackColor = true;
            this.radioButtonCSV.CheckedChanged += new System.EventHandler(this.radioButtonCSV_CheckedChanged);
            // 
            // radioButtonPdf
            // 
            this.radioButtonPdf.AutoSize = true;
            this.radioButtonPdf.Location = new System.Drawing.Point(17, 32);
            this.radioButtonPdf.Name = "radioButtonPdf";
            this.radioButtonPdf.Size = new System.Drawing.Size(87, 19);
            this.radioButtonPdf.TabIndex = 0;
            this.radioButtonPdf.TabStop = true;
            this.radioButtonPdf.Text = "Adobe PDF";
            this.radioButtonPdf.UseVisualStyleBackColor = true;
            this.radioButtonPdf.CheckedChanged += new System.EventHandler(this.radioButtonPdf_CheckedChanged);
            // 
            // SelectExportFileName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 207);
            this.Controls.Add(this.fileTypeGroupBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.startExportButton);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.folderButton);
            this.Controls.Add(this.exportFilename);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectExportFileName";
            this.Text = "Selectare destinație fișier exportat";
            this.Load += new System.EventHandler(this.SelectExportFileName_Load);
            this.fileTypeGroupBox.ResumeLayout(false);
            this.fileTypeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxXml)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCsv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxXls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPdf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.Button startExportButton;
        private System.Windows.Forms.Button folderButton;
        private System.Windows.Forms.TextBox exportFilename;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox fileTypeGroupBox;
        private System.Windows.Forms.PictureBox pictureBoxPdf;
        private System.Windows.Forms.RadioButton radioButtonWord;
        private System.Windows.Forms.RadioButton radioButtonXLS;
        private System.Windows.Forms.RadioButton radioButtonCSV;
        private System.Windows.Forms.RadioButton radioButtonPdf;
        private System.Windows.Forms.PictureBox pictureBoxCsv;
        private System.Windows.Forms.PictureBox pictureBoxXls;
        private System.Windows.Forms.PictureBox pictureBoxDoc;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton radioButtonHtml;
        private System.Windows.Forms.PictureBox pictureBoxXml;
        private System.Windows.Forms.RadioButton radioButtonXml;
        private System.Windows.Forms.PictureBox pictureBoxText;
        private System.Windows.Forms.RadioButton radioButtonTxt;
    }
}
