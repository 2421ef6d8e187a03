/*
 * Tests vault management on the main form: creating a vault and seeing it in lvVaultDetails and
 * the upload combo box, refreshing vaults across several regions, the vault name rule, and
 * deletion. Whether a vault exists in the service is checked directly as a directory named by
 * region code, glacier and vault under a folder given by an environment variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Amazon;
using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon.Runtime;
using Xunit;

namespace AWSGlacier.Tests
{
    public class VaultTests
    {
        static bool InService(string regionCode, string vault) =>
            Directory.Exists(Path.Combine(Environment.GetEnvironmentVariable("AWS_STANDIN_DIR"), regionCode, "glacier", vault));

        /// <summary>
        /// Returns the subitem texts of the row whose text is the vault, or null when there is
        /// none; SingleOrDefault throws if two rows share the name.
        /// </summary>
        static string[] Row(frmMain form, string vault) =>
            TestEnv.Get<ListView>(form, "lvVaultDetails").Items.Cast<ListViewItem>().Where(i => i.Text == vault)
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).SingleOrDefault();

        static string[] Items(frmMain form, string comboBox) =>
            TestEnv.Get<ToolStripComboBox>(form, comboBox).Items.Cast<object>().Select(o => o.ToString()).ToArray();

        [Fact]
        public void CreatedVaultIsListedWithRegionAndOfferedForUploadAndRefreshListsAllRegions()
        {
            TestEnv.Fresh();
            using (frmMain form = TestEnv.MainForm())
            {
                TestEnv.Get<TextBox>(form, "tbVaultName").Text = "Photos_2024.eu-1";
                TestEnv.Get<ToolStripComboBox>(form, "cboRegion").SelectedItem = "EU (Ireland)";
                TestEnv.Click(form, "btnCreateVault_Click");

                Assert.Equal("Success", TestEnv.Text(form, "lblVaultStatus"));
                Assert.True(InService("eu-west-1", "Photos_2024.eu-1"));
                string[] row = Row(form, "Photos_2024.eu-1");
                // Column 2 is the archive count, 3 the size and 5 the region code; a new vault
                // shows "0" and "0 [0MB]".
                Assert.Equal(new[] { "0", "0 [0MB]", "eu-west-1" }, new[] { row[2], row[3], row[5] });
                Assert.Equal("EU (Ireland)", TestEnv.Text(form, "toolStripCboRegion"));
                Assert.Equal(new[] { "Photos_2024.eu-1" }, Items(form, "cboVault_upload"));

                // These vaults are created through the SDK rather than the form, so only the
                // refresh can list them.
                RegionEndpoint[] others = { RegionEndpoint.USEast1, RegionEndpoint.USWest1, RegionEndpoint.USWest2, RegionEndpoint.APNortheast1 };
                foreach (RegionEndpoint region in others)
                    new AmazonGlacierClient(new BasicAWSCredentials("access", "secret"), region).CreateVault(new CreateVaultRequest { VaultName = "v-" + region.SystemName });
                TestEnv.Click(form, "toolStripButton1_Click");

                // One vault from the form plus four from the SDK gives 5 rows, so the refresh
                // covers all regions.
                Assert.Equal(5, TestEnv.Get<ListView>(form, "lvVaultDetails").Items.Count);
                Assert.Equal("eu-west-1", Row(form, "Photos_2024.eu-1")[5]);
                foreach (RegionEndpoint region in others)
                    Assert.Equal(region.SystemName, Row(form, "v-" + region.SystemName)[5]);
            }
        }

        // The rule behind the "Bad Vault Name" refusal
        [Fact]
        public void VaultNameRuleRefusesSpace()
        {
            // A space is refused; letters of both cases, digits, period, underscore and hyphen are
            // accepted.
            Assert.False(ConstClass.IsValidVaultName("my vault"));
            Assert.True(ConstClass.IsValidVaultName("azAZ09._-"));
        }

        [Fact]
        public void DeleteVaultRemovesEmptyVaultRefusesOneWithArchivesAndNeedsASelection()
        {
            TestEnv.Fresh();
            AWSVault service = new AWSVault();
            Assert.True(service.CreateVault("empty", "EU (Ireland)"));
            Assert.True(service.CreateVault("full", "US West (Oregon)"));
            string file = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "vault-tests", "small.bin"), 1000);
            // One uploaded archive makes "full" non-empty, so its deletion is refused.
            using (AWSUploader uploader = new AWSUploader("full", "", file, "US West (Oregon)"))
                Assert.True(uploader.Upload());

            using (frmMain form = TestEnv.MainForm())
            {
                // With no row selected, the click only sets a message and nothing is deleted.
                TestEnv.Click(form, "btnDeleteVault_tab1_Click");
                Assert.Equal("You must select a Vault to delete", TestEnv.Text(form, "lblMessage_tab1"));
                Assert.True(InService("eu-west-1", "empty"));

                TestEnv.Select(form, "lvVaultDetails", "empty");
                TestEnv.Call(form, "DeleteVault");
                Assert.Equal("Success", TestEnv.Text(form, "lblVaultStatus"));
                Assert.Null(Row(form, "empty"));
                Assert.False(InService("eu-west-1", "empty"));

                // The archive count of 1 confirms the upload is reflected before the delete
                // attempt.
                Assert.Equal("1", Row(form, "full")[2]);
                TestEnv.Select(form, "lvVaultDetails", "full");
                TestEnv.Call(form, "DeleteVault");
                // A refused delete keeps both the row and the service directory, and adds a
                // message whose second column is "delete vault full".
                Assert.Equal("Failure", TestEnv.Text(form, "lblVaultStatus"));
                Assert.NotNull(Row(form, "full"));
                Assert.True(InService("us-west-2", "full"));
                Assert.Contains(TestEnv.Get<ListView>(form, "lvMessages").Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "delete vault full");
            }
        }
    }
}
