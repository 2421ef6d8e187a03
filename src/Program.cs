/*
 * Starts the Windows Forms program: it checks folders and loads settings through ConstClass before
 * the main window opens and runs until it closes.
 */
using System;
using System.Windows.Forms;

namespace AWSGlacier
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ConstClass.CheckDirectories();
            ConstClass.BindSettings();

            Application.EnableVisualStyles();
            // WinForms requires this call before the first window is created, so it has to come
            // before the main form is built.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
