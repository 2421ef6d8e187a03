namespace AWSGlacier
{
    partial class frmMPUReview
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
            this.lvUploads = new System.Windows.Forms.ListView();
            this.colUploadId = new System.Windows.Forms.ColumnHeader();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.colVault = new System.Windows.Forms.ColumnHeader();
            this.colRegion = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colSuccess = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.lvParts = new System.Windows.Forms.ListView();
            this.colRange = new System.Windows.Forms.ColumnHeader();
            this.colTreeHash = new System.Windows.Forms.ColumnHeader();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnMarkError = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvUploads
            // 
            this.lvUploads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUploadId,
            this.colFile,
            this.colVault,
            this.colRegion,
            this.colSize,
            this.colSuccess,
            this.colDate});
            this.lvUploads.FullRowSelect = true;
            this.lvUploads.HideSelection = false;
            this.lvUploads.Location = new System.Drawing.Point(12, 12);
            this.lvUploads.MultiSelect = false;
            this.lvUploads.Name = "lvUploads";
            this.lvUploads.Size = new System.Drawing.Size(760, 220);
            this.lvUploads.TabIndex = 0;
            this.lvUploads.UseCompatibleStateImageBehavior = false;
            this.lvUploads.View = System.Windows.Forms.View.Details;
            this.lvUploads.SelectedIndexChanged += new System.EventHandler(this.lvUploads_SelectedIndexChanged);
            // 
            // colUploadId
            // 
            this.colUploadId.Text = "Upload ID";
            this.colUploadId.Width = 160;
            // 
            // colFile
            // 
            this.colFile.Text = "File";
            this.colFile.Width = 160;
            // 
            // colVault
            // 
            this.colVault.Text = "Vault";
            this.colVault.Width = 90;
            // 
            // colRegion
            // 
            this.colRegion.Text = "Region";
            this.colRegion.Width = 110;
            // 
            // colSize
            // 
            this.colSize.Text = "Size";
            this.colSize.Width = 80;
            // 
            // colSuccess
            // 
            this.colSuccess.Text = "Success";
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 110;
            // 
            // lvParts
            // 
            this.lvParts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRange,
            this.colTreeHash});
            this.lvParts.FullRowSelect = true;
            this.lvParts.Location = new System.Drawing.Point(12, 240);
            this.lvParts.Name = "lvParts";
            this.lvParts.Size = new System.Drawing.Size(760, 180);
            this.lvParts.TabIndex = 1;
            this.lvParts.UseCompatibleStateImageBehavior = false;
            this.lvParts.View = System.Windows.Forms.View.Details;
            // 
            // colRange
            // 
            this.colRange.Text = "Range in bytes";
            this.colRange.Width = 200;
            // 
            // colTreeHash
            // 
            this.colTreeHash.Text = "SHA256 tree hash";
            this.colTreeHash.Width = 540;
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(12, 432);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(500, 20);
            this.lblMessage.TabIndex = 2;
            // 
            // btnMarkError
            // 
            this.btnMarkError.Location = new System.Drawing.Point(530, 428);
            this.btnMarkError.Name = "btnMarkError";
            this.btnMarkError.Size = new System.Drawing.Size(140, 25);
            this.btnMarkError.TabIndex = 3;
            this.btnMarkError.Text = "Mark as error";
            this.btnMarkError.UseVisualStyleBackColor = true;
            this.btnMarkError.Click += new System.EventHandler(this.btnMarkError_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(677, 428);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(95, 25);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // frmMPUReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 465);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnMarkError);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lvParts);
            this.Controls.Add(this.lvUploads);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMPUReview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MPU Review";
            this.Load += new System.EventHandler(this.frmMPUReview_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvUploads;
        private System.Windows.Forms.ColumnHeader colUploadId;
        private System.Windows.Forms.ColumnHeader colFile;
        private System.Windows.Forms.ColumnHeader colVault;
        private System.Windows.Forms.ColumnHeader colRegion;
        private System.Windows.Forms.ColumnHeader colSize;
        private System.Windows.Forms.ColumnHeader colSuccess;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ListView lvParts;
        private System.Windows.Forms.ColumnHeader colRange;
        private System.Windows.Forms.ColumnHeader colTreeHash;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnMarkError;
        private System.Windows.Forms.Button btnRefresh;
    }
}
