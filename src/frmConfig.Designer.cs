namespace AWSGlacier
{
    partial class frmConfig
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
            this.lblAccessKey = new System.Windows.Forms.Label();
            this.tbAccessKey = new System.Windows.Forms.TextBox();
            this.lblSecretKey = new System.Windows.Forms.Label();
            this.tbSecretKey = new System.Windows.Forms.TextBox();
            this.lblSNSAlerts = new System.Windows.Forms.Label();
            this.cboSNSAlerts = new System.Windows.Forms.ComboBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAccessKey
            // 
            this.lblAccessKey.AutoSize = true;
            this.lblAccessKey.Location = new System.Drawing.Point(12, 15);
            this.lblAccessKey.Name = "lblAccessKey";
            this.lblAccessKey.Size = new System.Drawing.Size(63, 13);
            this.lblAccessKey.TabIndex = 0;
            this.lblAccessKey.Text = "Access key";
            // 
            // tbAccessKey
            // 
            this.tbAccessKey.Location = new System.Drawing.Point(110, 12);
            this.tbAccessKey.Name = "tbAccessKey";
            this.tbAccessKey.Size = new System.Drawing.Size(290, 20);
            this.tbAccessKey.TabIndex = 1;
            // 
            // lblSecretKey
            // 
            this.lblSecretKey.AutoSize = true;
            this.lblSecretKey.Location = new System.Drawing.Point(12, 44);
            this.lblSecretKey.Name = "lblSecretKey";
            this.lblSecretKey.Size = new System.Drawing.Size(58, 13);
            this.lblSecretKey.TabIndex = 2;
            this.lblSecretKey.Text = "Secret key";
            // 
            // tbSecretKey
            // 
            this.tbSecretKey.Location = new System.Drawing.Point(110, 41);
            this.tbSecretKey.Name = "tbSecretKey";
            this.tbSecretKey.Size = new System.Drawing.Size(290, 20);
            this.tbSecretKey.TabIndex = 3;
            this.tbSecretKey.UseSystemPasswordChar = true;
            // 
            // lblSNSAlerts
            // 
            this.lblSNSAlerts.AutoSize = true;
            this.lblSNSAlerts.Location = new System.Drawing.Point(12, 73);
            this.lblSNSAlerts.Name = "lblSNSAlerts";
            this.lblSNSAlerts.Size = new System.Drawing.Size(58, 13);
            this.lblSNSAlerts.TabIndex = 4;
            this.lblSNSAlerts.Text = "SNS alerts";
            // 
            // cboSNSAlerts
            // 
            this.cboSNSAlerts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSNSAlerts.FormattingEnabled = true;
            this.cboSNSAlerts.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cboSNSAlerts.Location = new System.Drawing.Point(110, 70);
            this.cboSNSAlerts.Name = "cboSNSAlerts";
            this.cboSNSAlerts.Size = new System.Drawing.Size(80, 21);
            this.cboSNSAlerts.TabIndex = 5;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(12, 102);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 6;
            this.lblEmail.Text = "E-mail";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(110, 99);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(290, 20);
            this.tbEmail.TabIndex = 7;
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(12, 130);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(388, 20);
            this.lblMessage.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(244, 158);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(325, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 195);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.cboSNSAlerts);
            this.Controls.Add(this.lblSNSAlerts);
            this.Controls.Add(this.tbSecretKey);
            this.Controls.Add(this.lblSecretKey);
            this.Controls.Add(this.tbAccessKey);
            this.Controls.Add(this.lblAccessKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAccessKey;
        private System.Windows.Forms.TextBox tbAccessKey;
        private System.Windows.Forms.Label lblSecretKey;
        private System.Windows.Forms.TextBox tbSecretKey;
        private System.Windows.Forms.Label lblSNSAlerts;
        private System.Windows.Forms.ComboBox cboSNSAlerts;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
