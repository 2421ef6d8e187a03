using System;
using System.Reflection;
using System.Windows.Forms;

namespace AWSGlacier
{
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Shared by the form and its labels. While the main window is still loading the click is
        /// ignored; once Globals.AboutUs is set (Help > About) it closes the window.
        /// </summary>
        private void frmSplash_Click(object sender, EventArgs e)
        {
            if (Globals.AboutUs)
                this.Close();
        }
    }
}
