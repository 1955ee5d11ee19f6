namespace SmartCommunicator
{
    partial class Settings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bugFixButton = new System.Windows.Forms.Button();
            this.deleteFlesButton = new System.Windows.Forms.Button();
            this.openFolderButton = new System.Windows.Forms.Button();
            this.deviceGroupBox = new System.Windows.Forms.GroupBox();
            this.deviceSetButton = new System.Windows.Forms.Button();
            this.passGroupBox = new System.Windows.Forms.GroupBox();
            this.userPassword = new System.Windows.Forms.Button();
            this.adminPassword1 = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.moduleTitle = new System.Windows.Forms.Label();
            this.moduleImage = new System.Windows.Forms.PictureBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.logOutButton = new System.Windows.Forms.Button();
            this.detailedLogCheckBox = new System.Windows.Forms.CheckBox();
            this.logDetailsButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.deviceGroupBox.SuspendLayout();
            this.passGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleImage)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bugFixButton);
            this.groupBox1.Controls.Add(this.deleteFlesButton);
            this.groupBox1.Controls.Add(this.openFolderButton);
            this.groupBox1.Location = new System.Drawing.Point(13, 279);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 185);
            this.groupBox1.TabIndex = 156;
            this.groupBox1.TabStop = false;
            // 
            // bugFixButton
            // 
            this.bugFixButton.FlatAppearance.BorderSize = 0;
            this.bugFixButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bugFixButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.bugFixButton.Image = ((System.Drawing.Image)(resources.GetObject("bugFixButton.Image")));
            this.bugFixButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bugFixButton.Location = new System.Drawing.Point(23, 131);
            this.bugFixButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.bugFixButton.Name = "bugFixButton";
            this.bugFixButton.Size = new System.Drawing.Size(251, 45);
            this.bugFixButton.TabIndex = 149;
            this.bugFixButton.TabStop = false;
            this.bugFixButton.Text = "  Raportare erori";
            this.bugFixButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bugFixButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bugFixButton.UseVisualStyleBackColor = true;
            this.bugFixButton.Click += new System.EventHandler(this.bugFixButton_Click);
            // 
            // deleteFlesButton
            // 
            this.deleteFlesButton.FlatAppearance.BorderSize = 0;
            this.deleteFlesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteFlesButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.deleteFlesButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteFlesButton.Image")));
            this.deleteFlesButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteFlesButton.Location = new System.Drawing.Point(23, 75);
            this.deleteFlesButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.deleteFlesButton.Name = "deleteFlesButton";
            this.deleteFlesButton.Size = new System.Drawing.Size(251, 45);
            this.deleteFlesButton.TabIndex = 148;
            this.deleteFlesButton.TabStop = false;
            this.deleteFlesButton.Text = "  Ștergere fișiere log";
            this.deleteFlesButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteFlesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteFlesButton.UseVisualStyleBackColor = true;
            this.deleteFlesButton.Click += new System.EventHandler(this.deleteFlesButton_Click);
            // 
            // openFolderButton
            // 
            this.openFolderButton.FlatAppearance.BorderSize = 0;
            this.openFolderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.openFolderButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.openFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("openFolderButton.Image")));
            this.openFolderButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.openFolderButton.Location = new System.Drawing.Point(23, 19);
            this.openFolderButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.openFolderButton.Name = "openFolderButton";
            this.openFolderButton.Size = new System.Drawing.Size(251, 45);
            this.openFolderButton.TabIndex = 147;
            this.openFolderButton.TabStop = false;
            this.openFolderButton.Text = "  Deschide folderul de date";
            this.openFolderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.openFolderButton.UseVisualStyleBackColor = true;
            this.openFolderButton.Click += new System.EventHandler(this.openFolderButton_Click);
            // 
            // deviceGroupBox
            // 
            this.deviceGroupBox.Controls.Add(this.deviceSetButton);
            this.deviceGroupBox.Location = new System.Drawing.Point(10, 203);
            this.deviceGroupBox.Name = "deviceGroupBox";
            this.deviceGroupBox.Size = new System.Drawing.Size(310, 71);
            this.deviceGroupBox.TabIndex = 155;
            this.deviceGroupBox.TabStop = false;
            // 
            // deviceSetButton
            // 
            this.deviceSetButton.FlatAppearance.BorderSize = 0;
            this.deviceSetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deviceSetButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.deviceSetButton.Image = ((System.Drawing.Image)(resources.GetObject("deviceSetButton.Image")));
            this.deviceSetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceSetButton.Location = new System.Drawing.Point(23, 16);
            this.deviceSetButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.deviceSetButton.Name = "deviceSetButton";
            this.deviceSetButton.Size = new System.Drawing.Size(251, 45);
            this.deviceSetButton.TabIndex = 147;
            this.deviceSetButton.TabStop = false;
            this.deviceSetButton.Text = "  Aparate conectate";
            this.deviceSetButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deviceSetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deviceSetButton.UseVisualStyleBackColor = true;
            this.deviceSetButton.Click += new System.EventHandler(this.deviceSetButton_Click);
            // 
            // passGroupBox
            // 
            this.passGroupBox.Controls.Add(this.userPassword);
            this.passGroupBox.Controls.Add(this.adminPassword1);
            this.passGroupBox.Location = new System.Drawing.Point(10, 75);
            this.passGroupBox.Name = "passGroupBox";
            this.passGroupBox.Size = new System.Drawing.Size(250, 124);
            this.passGroupBox.TabIndex = 154;
            this.passGroupBox.TabStop = false;
            // 
            // userPassword
            // 
            this.userPassword.FlatAppearance.BorderSize = 0;
            this.userPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.userPassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.userPassword.Image = ((System.Drawing.Image)(resources.GetObject("userPassword.Image")));
            this.userPassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userPassword.Location = new System.Drawing.Point(23, 15);
            this.userPassword.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userPassword.Name = "userPassword";
            this.userPassword.Size = new System.Drawing.Size(206, 45);
            this.userPassword.TabIndex = 142;
            this.userPassword.TabStop = false;
            this.userPassword.Text = "  Parolă utilizator";
            this.userPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userPassword.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.userPassword.UseVisualStyleBackColor = true;
            this.userPassword.Click += new System.EventHandler(this.userPassword_Click);
            // 
            // adminPassword1
            // 
            this.adminPassword1.FlatAppearance.BorderSize = 0;
            this.adminPassword1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.adminPassword1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.adminPassword1.Image = ((System.Drawing.Image)(resources.GetObject("adminPassword1.Image")));
            this.adminPassword1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adminPassword1.Location = new System.Drawing.Point(23, 70);
            this.adminPassword1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.adminPassword1.Name = "adminPassword1";
            this.adminPassword1.Size = new System.Drawing.Size(206, 45);
            this.adminPassword1.TabIndex = 145;
            this.adminPassword1.TabStop = false;
            this.adminPassword1.Text = "  Parolă administrator";
            this.adminPassword1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adminPassword1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.adminPassword1.UseVisualStyleBackColor = true;
            this.adminPassword1.Click += new System.EventHandler(this.adminPassword1_Click);
            // 
            // exitButton
            // 
            this.exitButton.FlatAppearance.BorderSize = 0;
            this.exitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exitButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject("exitButton.Image")));
            this.exitButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exitButton.Location = new System.Drawing.Point(293, 12);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(39, 37);
            this.exitButton.TabIndex = 153;
            this.exitButton.TabStop = false;
            this.exitButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // moduleTitle
            // 
            this.moduleTitle.AutoSize = true;
            this.moduleTitle.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moduleTitle.Location = new System.Drawing.Point(59, 27);
            this.moduleTitle.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.moduleTitle.Name = "moduleTitle";
            this.moduleTitle.Size = new System.Drawing.Size(74, 27);
            this.moduleTitle.TabIndex = 152;
            this.moduleTitle.Text = "Setări";
            // 
            // moduleImage
            // 
            this.moduleImage.Image = ((System.Drawing.Image)(resources.GetObject("moduleImage.Image")));
            this.moduleImage.Location = new System.Drawing.Point(9, 14);
            this.moduleImage.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.moduleImage.Name = "moduleImage";
            this.moduleImage.Size = new System.Drawing.Size(40, 40);
            this.moduleImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.moduleImage.TabIndex = 151;
            this.moduleImage.TabStop = false;
            // 
            // loginButton
            // 
            this.loginButton.FlatAppearance.BorderSize = 0;
            this.loginButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.loginButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.loginButton.Image = ((System.Drawing.Image)(resources.GetObject("loginButton.Image")));
            this.loginButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.loginButton.Location = new System.Drawing.Point(276, 75);
            this.loginButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(45, 45);
            this.loginButton.TabIndex = 150;
            this.loginButton.TabStop = false;
            this.loginButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // logOutButton
            // 
            this.logOutButton.FlatAppearance.BorderSize = 0;
            this.logOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.logOutButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.logOutButton.Image = ((System.Drawing.Image)(resources.GetObject("logOutButton.Image")));
            this.logOutButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.logOutButton.Location = new System.Drawing.Point(276, 126);
            this.logOutButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.logOutButton.Name = "logOutButton";
            this.logOutButton.Size = new System.Drawing.Size(45, 45);
            this.logOutButton.TabIndex = 157;
            this.logOutButton.TabStop = false;
            this.logOutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.logOutButton.UseVisualStyleBackColor = true;
            this.logOutButton.Click += new System.EventHandler(this.logOutButton_Click);
            // 
            // detailedLogCheckBox
            // 
            this.detailedLogCheckBox.AutoSize = true;
            this.detailedLogCheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.detailedLogCheckBox.Location = new System.Drawing.Point(17, 473);
            this.detailedLogCheckBox.Name = "detailedLogCheckBox";
            this.detailedLogCheckBox.Size = new System.Drawing.Size(106, 20);
            this.detailedLogCheckBox.TabIndex = 158;
            this.detailedLogCheckBox.Text = " Log detaliat";
            this.detailedLogCheckBox.UseVisualStyleBackColor = true;
            this.detailedLogCheckBox.CheckedChanged += new System.EventHandler(this.detailedLogCheckBox_CheckedChanged);
            // 
            // logDetailsButton
            // 
            this.logDetailsButton.FlatAppearance.BorderSize = 0;
            this.logDetailsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.logDetailsButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.logDetailsButton.Image = ((System.Drawing.Image)(resources.GetObject("logDetailsButton.Image")));
            this.logDetailsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.logDetailsButton.Location = new System.Drawing.Point(130, 470);
            this.logDetailsButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.logDetailsButton.Name = "logDetailsButton";
            this.logDetailsButton.Size = new System.Drawing.Size(32, 32);
            this.logDetailsButton.TabIndex = 159;
            this.logDetailsButton.TabStop = false;
            this.logDetailsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.logDetailsButton.UseVisualStyleBackColor = true;
            this.logDetailsButton.Click += new System.EventHandler(this.logDetailsButton_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 505);
            this.Controls.Add(this.logDetailsButton);
            this.Controls.Add(this.detailedLogCheckBox);
            this.Controls.Add(this.logOutButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.deviceGroupBox);
            this.Controls.Add(this.passGroupBox);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.moduleTitle);
            this.Controls.Add(this.moduleImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.Text = "Setări";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.groupBox1.ResumeLayout(false);
            this.deviceGroupBox.ResumeLayout(false);
            this.passGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button deleteFlesButton;
        private System.Windows.Forms.Button openFolderButton;
        private System.Windows.Forms.GroupBox deviceGroupBox;
        private System.Windows.Forms.GroupBox passGroupBox;
        private System.Windows.Forms.Button userPassword;
        private System.Windows.Forms.Button adminPassword1;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Label moduleTitle;
        private System.Windows.Forms.PictureBox moduleImage;
        private System.Windows.Forms.Button bugFixButton;
        private System.Windows.Forms.Button deviceSetButton;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.Button logOutButton;
        private System.Windows.Forms.CheckBox detailedLogCheckBox;
        private System.Windows.Forms.Button logDetailsButton;
    }
}
