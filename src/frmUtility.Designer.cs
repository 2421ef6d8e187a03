namespace AWSGlacier
{
    partial class frmUtility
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
            this.btnRemoveOldInventoryRequests = new System.Windows.Forms.Button();
            this.btnRemoveDeletedUploads = new System.Windows.Forms.Button();
            this.btnRemoveProcessedJobs = new System.Windows.Forms.Button();
            this.btnRemoveUploadHistory = new System.Windows.Forms.Button();
            this.btnRemoveExpiredRequests = new System.Windows.Forms.Button();
            this.btnRemoveMessages = new System.Windows.Forms.Button();
            this.btnRemoveOldRunningUploads = new System.Windows.Forms.Button();
            this.btnRemoveFailedUploads = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRemoveOldInventoryRequests
            // 
            this.btnRemoveOldInventoryRequests.Location = new System.Drawing.Point(12, 12);
            this.btnRemoveOldInventoryRequests.Name = "btnRemoveOldInventoryRequests";
            this.btnRemoveOldInventoryRequests.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveOldInventoryRequests.TabIndex = 0;
            this.btnRemoveOldInventoryRequests.Text = "Remove old inventory requests";
            this.btnRemoveOldInventoryRequests.UseVisualStyleBackColor = true;
            this.btnRemoveOldInventoryRequests.Click += new System.EventHandler(this.btnRemoveOldInventoryRequests_Click);
            // 
            // btnRemoveDeletedUploads
            // 
            this.btnRemoveDeletedUploads.Location = new System.Drawing.Point(12, 43);
            this.btnRemoveDeletedUploads.Name = "btnRemoveDeletedUploads";
            this.btnRemoveDeletedUploads.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveDeletedUploads.TabIndex = 1;
            this.btnRemoveDeletedUploads.Text = "Remove deleted uploads";
            this.btnRemoveDeletedUploads.UseVisualStyleBackColor = true;
            this.btnRemoveDeletedUploads.Click += new System.EventHandler(this.btnRemoveDeletedUploads_Click);
            // 
            // btnRemoveProcessedJobs
            // 
            this.btnRemoveProcessedJobs.Location = new System.Drawing.Point(12, 74);
            this.btnRemoveProcessedJobs.Name = "btnRemoveProcessedJobs";
            this.btnRemoveProcessedJobs.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveProcessedJobs.TabIndex = 2;
            this.btnRemoveProcessedJobs.Text = "Remove processed jobs";
            this.btnRemoveProcessedJobs.UseVisualStyleBackColor = true;
            this.btnRemoveProcessedJobs.Click += new System.EventHandler(this.btnRemoveProcessedJobs_Click);
            // 
            // btnRemoveUploadHistory
            // 
            this.btnRemoveUploadHistory.Location = new System.Drawing.Point(12, 105);
            this.btnRemoveUploadHistory.Name = "btnRemoveUploadHistory";
            this.btnRemoveUploadHistory.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveUploadHistory.TabIndex = 3;
            this.btnRemoveUploadHistory.Text = "Remove upload history";
            this.btnRemoveUploadHistory.UseVisualStyleBackColor = true;
            this.btnRemoveUploadHistory.Click += new System.EventHandler(this.btnRemoveUploadHistory_Click);
            // 
            // btnRemoveExpiredRequests
            // 
            this.btnRemoveExpiredRequests.Location = new System.Drawing.Point(12, 136);
            this.btnRemoveExpiredRequests.Name = "btnRemoveExpiredRequests";
            this.btnRemoveExpiredRequests.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveExpiredRequests.TabIndex = 4;
            this.btnRemoveExpiredRequests.Text = "Remove expired requests";
            this.btnRemoveExpiredRequests.UseVisualStyleBackColor = true;
            this.btnRemoveExpiredRequests.Click += new System.EventHandler(this.btnRemoveExpiredRequests_Click);
            // 
            // btnRemoveMessages
            // 
            this.btnRemoveMessages.Location = new System.Drawing.Point(12, 167);
            this.btnRemoveMessages.Name = "btnRemoveMessages";
            this.btnRemoveMessages.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveMessages.TabIndex = 5;
            this.btnRemoveMessages.Text = "Remove messages";
            this.btnRemoveMessages.UseVisualStyleBackColor = true;
            this.btnRemoveMessages.Click += new System.EventHandler(this.btnRemoveMessages_Click);
            // 
            // btnRemoveOldRunningUploads
            // 
            this.btnRemoveOldRunningUploads.Location = new System.Drawing.Point(12, 198);
            this.btnRemoveOldRunningUploads.Name = "btnRemoveOldRunningUploads";
            this.btnRemoveOldRunningUploads.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveOldRunningUploads.TabIndex = 6;
            this.btnRemoveOldRunningUploads.Text = "Remove old running uploads";
            this.btnRemoveOldRunningUploads.UseVisualStyleBackColor = true;
            this.btnRemoveOldRunningUploads.Click += new System.EventHandler(this.btnRemoveOldRunningUploads_Click);
            // 
            // btnRemoveFailedUploads
            // 
            this.btnRemoveFailedUploads.Location = new System.Drawing.Point(12, 229);
            this.btnRemoveFailedUploads.Name = "btnRemoveFailedUploads";
            this.btnRemoveFailedUploads.Size = new System.Drawing.Size(280, 25);
            this.btnRemoveFailedUploads.TabIndex = 7;
            this.btnRemoveFailedUploads.Text = "Remove failed uploads";
            this.btnRemoveFailedUploads.UseVisualStyleBackColor = true;
            this.btnRemoveFailedUploads.Click += new System.EventHandler(this.btnRemoveFailedUploads_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 260);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(280, 40);
            this.lblMessage.TabIndex = 8;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(217, 306);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmUtility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(304, 343);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnRemoveFailedUploads);
            this.Controls.Add(this.btnRemoveOldRunningUploads);
            this.Controls.Add(this.btnRemoveMessages);
            this.Controls.Add(this.btnRemoveExpiredRequests);
            this.Controls.Add(this.btnRemoveUploadHistory);
            this.Controls.Add(this.btnRemoveProcessedJobs);
            this.Controls.Add(this.btnRemoveDeletedUploads);
            this.Controls.Add(this.btnRemoveOldInventoryRequests);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUtility";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clean Up";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRemoveOldInventoryRequests;
        private System.Windows.Forms.Button btnRemoveDeletedUploads;
        private System.Windows.Forms.Button btnRemoveProcessedJobs;
        private System.Windows.Forms.Button btnRemoveUploadHistory;
        private System.Windows.Forms.Button btnRemoveExpiredRequests;
        private System.Windows.Forms.Button btnRemoveMessages;
        private System.Windows.Forms.Button btnRemoveOldRunningUploads;
        private System.Windows.Forms.Button btnRemoveFailedUploads;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnClose;
    }
}
