/*
 * Shows the multipart uploads recorded in the mpu_uploads table and, for the selected one, the
 * parts the service reports for its upload ID. LoadUploads rebuilds the upper list and clears the
 * parts list and message each time it runs: on load, on refresh and after marking an error. The
 * selection handler rebuilds the file path from the folder in Tag and the File column, opens an
 * AWSUploaderMPU for that vault and region, and fills the lower list from GetListParts.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AWSGlacier
{
    public partial class frmMPUReview : Form
    {
        public frmMPUReview()
        {
            InitializeComponent();
        }

        private void frmMPUReview_Load(object sender, EventArgs e)
        {
            LoadUploads();
        }

        /// <summary>
        /// Lists the mpu_uploads rows, newest first. The folder of each file is kept in the item's
        /// Tag because the service call needs the full path.
        /// </summary>
        private void LoadUploads()
        {
            lvUploads.Items.Clear();
            // Parts belong to a selection that the clear above removes, so they are cleared too.
            lvParts.Items.Clear();
            lblMessage.Text = "";
            try
            {
                using (DataTable dt = new DB().GetDataSet("SELECT * FROM mpu_uploads ORDER BY date_created DESC"))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        ListViewItem item = new ListViewItem(dr["upload_id"].ToString());
                        item.SubItems.Add(dr["file_name"].ToString());
                        item.SubItems.Add(dr["vault"].ToString());
                        item.SubItems.Add(dr["region"].ToString());
                        item.SubItems.Add(dr["size"].ToString());
                        item.SubItems.Add(dr["success"].ToString());
                        item.SubItems.Add(dr["date_created"].ToString());
                        item.Tag = dr["path"].ToString();
                        lvUploads.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Both lists were already cleared, so a failed read leaves them empty with the
                // reason shown.
                lblMessage.Text = "Could not read the uploads: " + ex.Message;
                ConstClass.WriteToDebugLog("frmMPUReview.LoadUploads", ex);
            }
        }

        private void lvUploads_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvParts.Items.Clear();
            // Also fires when the selection goes away, for instance when LoadUploads clears the
            // items. The parts list stays empty then.
            if (lvUploads.SelectedItems.Count == 0) return;

            ListViewItem upload = lvUploads.SelectedItems[0];
            string uploadId = upload.Text;
            string file = upload.SubItems[1].Text;
            string vault = upload.SubItems[2].Text;
            string region = upload.SubItems[3].Text;
            // A folder of C:\backup and a file of a.zip give C:\backup\a.zip for the uploader.
            string path = (string)upload.Tag;

            // GetListParts catches service errors itself and returns them as a notice row.
            using (AWSUploaderMPU uploader = new AWSUploaderMPU(vault, path + "\\" + file, region))
            {
                foreach (ListParts part in uploader.GetListParts(uploadId))
                {
                    ListViewItem item = new ListViewItem(part.RangeInBytes);
                    item.SubItems.Add(part.SHA256TreeHash);
                    lvParts.Items.Add(item);
                }
            }
        }

        private void btnMarkError_Click(object sender, EventArgs e)
        {
            if (lvUploads.SelectedItems.Count == 0)
            {
                lblMessage.Text = "Select an upload first";
                return;
            }
            // The first column holds the upload ID. The reload afterwards shows whatever
            // LogErrorMPU changed.
            ConstClass.LogErrorMPU(lvUploads.SelectedItems[0].Text);
            LoadUploads();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadUploads();
        }
    }
}
