namespace FENRATRA.common
{
    partial class eCardPassword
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eCardPassword));
            this.moduleTitle = new System.Windows.Forms.Label();
            this.moduleImage = new System.Windows.Forms.PictureBox();
            this.PinCode = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.moduleImage)).BeginInit();
            this.SuspendLayout();
            // 
            // moduleTitle
            // 
            this.moduleTitle.AutoSize = true;
            this.moduleTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moduleTitle.Location = new System.Drawing.Point(46, 13);
            this.moduleTitle.Name = "moduleTitle";
            this.moduleTitle.Size = new System.Drawing.Size(180, 27);
            this.moduleTitle.TabIndex = 117;
            this.moduleTitle.Text = "Introducere PIN";
            // 
            // moduleImage
            // 
            this.moduleImage.Image = ((System.Drawing.Image)(resources.GetObject("moduleImage.Image")));
            this.moduleImage.Location = new System.Drawing.Point(10, 11);
            this.moduleImage.Name = "moduleImage";
            this.moduleImage.Size = new System.Drawing.Size(30, 30);
            this.moduleImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.moduleImage.TabIndex = 116;
            this.moduleImage.TabStop = false;
            // 
            // PinCode
            // 
            this.PinCode.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PinCode.Location = new System.Drawing.Point(9, 49);
            this.PinCode.Name = "PinCode";
            this.PinCode.PasswordChar = '*';
            this.PinCode.Size = new System.Drawing.Size(195, 29);
            this.PinCode.TabIndex = 118;
            this.PinCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PinCode_KeyDown);
            // 
            // saveButton
            // 
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject("saveButton.Image")));
            this.saveButton.Location = new System.Drawing.Point(210, 49);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(81, 29);
            this.saveButton.TabIndex = 119;
            this.saveButton.TabStop = false;
            this.saveButton.Text = "   OK";
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // eCardPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 87);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.PinCode);
            this.Controls.Add(this.moduleTitle);
            this.Controls.Add(this.moduleImage);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "eCardPassword";
            this.Text = "Pin card";
            ((System.ComponentModel.ISupportInitialize)(this.moduleImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label moduleTitle;
        private System.Windows.Forms.PictureBox moduleImage;
        private System.Windows.Forms.TextBox PinCode;
        private System.Windows.Forms.Button saveButton;
    }
}
