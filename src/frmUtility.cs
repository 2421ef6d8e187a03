using System;
using System.Windows.Forms;

namespace AWSGlacier
{
    public partial class frmUtility : Form
    {
        public frmUtility()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs one clean-up and reports the outcome in lblMessage. A failure is also written to
        /// the debug log.
        /// </summary>
        private void RunCleanUp(string name, Action cleanUp)
        {
            try
            {
                cleanUp();
                lblMessage.Text = name + " done";
            }
            catch (Exception ex)
            {
                lblMessage.Text = name + " failed: " + ex.Message;
                ConstClass.WriteToDebugLog(name, ex);
            }
        }

        private void btnRemoveOldInventoryRequests_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove old inventory requests", ConstClass.RemoveOldInventoryRequests);
        }

        private void btnRemoveDeletedUploads_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove deleted uploads", ConstClass.RemoveDeletedUploads);
        }

        private void btnRemoveProcessedJobs_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove processed jobs", ConstClass.RemovedProcessedJobs);
        }

        private void btnRemoveUploadHistory_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove upload history", ConstClass.RemovedUploadHistory);
        }

        private void btnRemoveExpiredRequests_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove expired requests", ConstClass.RemovedExpiredRequests);
        }

        private void btnRemoveMessages_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove messages", ConstClass.RemovedMessages);
        }

        private void btnRemoveOldRunningUploads_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove old running uploads", ConstClass.RemoveOldRunningUploads);
        }

        private void btnRemoveFailedUploads_Click(object sender, EventArgs e)
        {
            RunCleanUp("Remove failed uploads", ConstClass.RemoveFailedUploads);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
