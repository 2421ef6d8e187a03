/*
 * Checks a first start from an empty data folder: it removes that folder, calls the same setup
 * steps Program.Main uses, and then verifies the database file, error and download folders, the
 * tab names and the empty schedule and messages.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AWSGlacier.Tests
{
    public class StartTests
    {
        // First start from an empty data folder, as Program.Main does it.
        [Fact]
        public void FirstStartMakesFoldersCopiesDatabaseAndOpensMainWindow()
        {
            TestEnv.Fresh();
            // Guards the Delete below, proving the data folder is inside the per-run temporary
            // root.
            Assert.StartsWith(TestEnv.Root, ApplicationStorage.ApplicationData);
            Directory.Delete(ApplicationStorage.ApplicationData, true);

            // CheckDirectories recreates the folders and the database file, which BindSettings
            // then reads.
            ConstClass.CheckDirectories();
            ConstClass.BindSettings();

            Assert.True(File.Exists(ApplicationStorage.SqlCePath));
            Assert.True(Directory.Exists(ApplicationStorage.ErrDir));
            Assert.True(Directory.Exists(ApplicationStorage.DownloadDir));
            using (frmMain form = TestEnv.MainForm())
            {
                TabControl tabs = TestEnv.Get<TabControl>(form, "tabControl1");
                // Tab texts are trimmed because some carry padding.
                Assert.Equal(new[] { "Vault Details", "Upload History", "Request Queue", "Inventory Request Response [AWS]", "Messages" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Text.Trim()).ToArray());
                Assert.Equal("[no scheduled backups]", TestEnv.Text(form, "lblSchdeule_StatusStrip"));
                Assert.Empty(ConstClass.GetMessages());
            }
        }
    }
}
