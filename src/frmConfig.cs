/*
 * Edits the settings held in Globals. The load handler fills the fields from them. Save checks the
 * trimmed e-mail, stores all four values with SetConfigSettings, then calls BindSettings so
 * Globals pick up what was stored before the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace AWSGlacier
{
    public partial class frmConfig : Form
    {
        public frmConfig()
        {
            InitializeComponent();
        }

        private void frmConfig_Load(object sender, EventArgs e)
        {
            tbAccessKey.Text = Globals.AWSAccessCode;
            tbSecretKey.Text = Globals.AWSSecretKey;
            // Anything but "Yes" (any case) shows as "No", the same test ReceiveSNSAlerts makes.
            cboSNSAlerts.SelectedIndex = string.Equals(Globals.SNSAlerts, "Yes", StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            tbEmail.Text = Globals.Email;
            lblMessage.Text = "";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string email = tbEmail.Text.Trim();
            if (!ConstClass.IsValidEmail(email))
            {
                lblMessage.Text = "That e-mail address is not valid";
                // An invalid address leaves the dialog open and nothing saved.
                return;
            }

            // The SNS combo is a drop-down list set to index 0 or 1 on load, so its Text is always
            // "Yes" or "No".
            ConstClass.SetConfigSettings(tbAccessKey.Text.Trim(), tbSecretKey.Text.Trim(), cboSNSAlerts.Text, email);
            ConstClass.BindSettings();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
