using System;
using System.Windows.Forms;

namespace AWSGlacier
{
    public partial class frmSchedule : Form
    {
        public frmSchedule()
        {
            InitializeComponent();
        }

        private void frmSchedule_Load(object sender, EventArgs e)
        {
            schedule stored = ConstClass.GetSchedule();

            tbDirectory.Text = stored.Directory;

            // The time was stored with ToShortTimeString; a bare time parses onto today's date.
            DateTime time;
            if (DateTime.TryParse(stored.Time, out time))
                dtpTime.Value = time;

            // Choosing the region fills the vault list, so the stored vault is set after it.
            int index = (stored.Region == null) ? -1 : cboRegion.Items.IndexOf(stored.Region);
            if (index >= 0)
                cboRegion.SelectedIndex = index;
            cboVault.Text = stored.Vault;

            if (stored.LastRun != DateTime.MinValue)
                lblLastRun.Text = "Last run: " + stored.LastRun.ToString();
            else
                lblLastRun.Text = "";
            lblMessage.Text = "";
        }

        private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboVault.Items.Clear();
            cboVault.Text = "";
            foreach (VaultDetails vault in new AWSVault().GetVaultsByRegion(cboRegion.Text))
                cboVault.Items.Add(vault.VaultName);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog())
            {
                folderBrowserDialog1.SelectedPath = tbDirectory.Text;
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    tbDirectory.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string directory = tbDirectory.Text.Trim();
            if (!ConstClass.DirectoryExists(directory))
            {
                lblMessage.Text = "That directory does not exist";
                return;
            }

            // timer1_Tick in frmMain compares this text with DateTime.Now.ToShortTimeString().
            ConstClass.AddSchedule(directory, dtpTime.Value.ToShortTimeString(), cboVault.Text.Trim(), cboRegion.Text);
            ConstClass.GetSchedule();
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ConstClass.DeleteSchedule();
            this.Close();
        }
    }
}
