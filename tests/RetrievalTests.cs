/*
 * Drives the main window's vault, upload history, request queue, inventory and messages tabs
 * through reflection, and checks what each handler writes to the database, to the list views and
 * to the Glacier and SNS state kept as files under AWS_STANDIN_DIR. Each test starts with
 * TestEnv.Fresh, builds vaults and uploads through the program's own classes, then opens frmMain
 * with its timer off. ClickOn selects a row, clears a status label, invokes a handler and reads
 * the label back, so a test can assert the message for each refused case before the accepted one.
 * Service state is read back with AmazonGlacierClient and the SNS client using the same fixed key
 * pair the settings hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Amazon;
using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon.Runtime;
using Amazon.SimpleNotificationService;
using Amazon.SimpleNotificationService.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AWSGlacier.Tests
{
    public class RetrievalTests
    {
        /// <summary>
        /// Display name of the region used by default; Glacier() defaults to USWest1 and the files
        /// checked below live under "us-west-1", so the tests pair this name with that endpoint.
        /// </summary>
        const string Region = "US West (Northern California)";
        /// <summary>
        /// Same key pair that Fresh and AlertsOn store through ConstClass.SetConfigSettings.
        /// </summary>
        static readonly BasicAWSCredentials Credentials = new BasicAWSCredentials("access", "secret");

        /// <summary>
        /// Read on every access because Fresh sets a new folder for each test; it is null until
        /// Fresh has run.
        /// </summary>
        static string StandIn
        {
            get { return Environment.GetEnvironmentVariable("AWS_STANDIN_DIR"); }
        }

        static DataTable Sql(string query)
        {
            return new DB().GetDataSet(query);
        }

        static void MakeVault(string vault, string region = Region)
        {
            // CreateVault reports success as a bool, so a vault that could not be made stops the
            // test here rather than in a later step.
            Assert.True(new AWSVault().CreateVault(vault, region));
        }

        /// <summary>Uploads a new file as frmMain.UploadFile does; returns its path.</summary>
        static string Upload(string vault, string name, long size, string region = Region, bool succeeds = true)
        {
            // Each upload gets its own fresh folder, so two uploads with the same file name never
            // share a path, and the first character of the name seeds the content ('a' gives 97),
            // so files with different initials hold different bytes.
            string path = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "files-" + Guid.NewGuid().ToString("N"), name), size, (byte)name[0]);
            // The uploader is disposed after its single Upload; passing succeeds: false lets a
            // test leave a failed row in the upload history.
            using (AWSUploader uploader = new AWSUploader(vault, "", path, region))
                Assert.Equal(succeeds, uploader.Upload());
            return path;
        }

        static string ArchiveId(string fileName)
        {
            // The response column of an uploads row holds the archive id the upload returned; with
            // no matching row Rows[0] throws, and with several the first is taken.
            return Sql("SELECT response FROM uploads WHERE file_name = '" + fileName + "'").Rows[0]["response"].ToString();
        }

        static AmazonGlacierClient Glacier(RegionEndpoint region = null)
        {
            return new AmazonGlacierClient(Credentials, region ?? RegionEndpoint.USWest1);
        }

        static void Tab(frmMain form, int index)
        {
            // DoEvents lets the tab-change handling run before the next step reads or clicks
            // anything; index 0 is Vault Details, 1 Upload History, 2 Request Queue, 3 Inventory
            // Request Response and 4 Messages.
            TestEnv.Get<TabControl>(form, "tabControl1").SelectedIndex = index;
            Application.DoEvents();
        }

        static ListViewItem Row(frmMain form, string listView, string first)
        {
            // Single throws when no row or more than one row has this first-column text, so a
            // missing or duplicated row fails the test.
            return TestEnv.Get<ListView>(form, listView).Items.Cast<ListViewItem>().Single(i => i.Text == first);
        }

        static string[] Cells(ListViewItem item)
        {
            // SubItems includes the first column at index 0, so the column indexes used in the
            // tests count it.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        static string ClickOn(frmMain form, string listView, string first, string handler, string label)
        {
            // Passing "none" deselects every row, because no row has that text, which is how the
            // "must select a row" cases are reached.
            TestEnv.Select(form, listView, first);
            // Clearing the label first means the returned text is whatever the handler wrote, or
            // empty if it wrote nothing.
            TestEnv.Get<ToolStripLabel>(form, label).Text = "";
            TestEnv.Click(form, handler);
            return TestEnv.Text(form, label);
        }

        static DataTable Queue(string type)
        {
            return Sql("SELECT * FROM request_queue WHERE request_type = '" + type + "'");
        }

        [Fact]
        public void RequestArchiveFromUploadHistoryQueuesJobAndRefusesUnfitRows()
        {
            TestEnv.Fresh();
            MakeVault("v1");
            // a.bin is the one row that may be requested; d.bin, f.bin and r.bin below each give
            // one refused case.
            Upload("v1", "a.bin", 3000);
            Upload("v1", "d.bin", 10);
            using (AWSArchiveMgr mgr = new AWSArchiveMgr())
                mgr.DeleteArchive(ArchiveId("d.bin"), Region, "v1");
            // Vault "missing" is never created, so f.bin's upload fails and its row is recorded as
            // failed.
            Upload("missing", "f.bin", 10, succeeds: false);
            // r.bin only gets the private LogBeginUpload call and no upload, which leaves its row
            // in the running state.
            string running = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "files-r", "r.bin"), 10);
            using (AWSUploader uploader = new AWSUploader("v1", "", running, Region))
                TestEnv.Call(uploader, "LogBeginUpload");

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 1);
                Assert.Equal("You must select a row to request", ClickOn(form, "lvUploadHistory", "none", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage"));
                Assert.Equal("You can not request a deleted archive", ClickOn(form, "lvUploadHistory", "d.bin", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage"));
                Assert.Equal("You can not request a failed or running archive", ClickOn(form, "lvUploadHistory", "f.bin", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage"));
                Assert.Equal("You can not request a failed or running archive", ClickOn(form, "lvUploadHistory", "r.bin", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage"));
                // None of the four refused clicks may have queued a job.
                Assert.Equal(0, Sql("SELECT * FROM request_queue").Rows.Count);

                ClickOn(form, "lvUploadHistory", "a.bin", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage");

                DataRow job = Queue("archive-retrieval").Rows.Cast<DataRow>().Single();
                // size_in_bytes comes back as a long, hence 3000L; processed starts as "N".
                Assert.Equal(new object[] { "v1", Region, "a.bin", 3000L, "N" },
                    new[] { job["vault"], job["region"], job["file_name"], job["size_in_bytes"], job["processed"] });
                // A successful request switches the window to the Request Queue tab.
                Assert.Equal(2, TestEnv.Get<TabControl>(form, "tabControl1").SelectedIndex);
                string[] row = Cells(Row(form, "lvRequestQueue", "archive-retrieval"));
                // The queue list shows vault, region, processed flag, job id, file name and size
                // in columns 1, 2, 5, 6, 8 and 9.
                Assert.Equal(new[] { "v1", Region, "N", job["job_id"].ToString(), "a.bin", "3000" },
                    new[] { row[1], row[2], row[5], row[6], row[8], row[9] });
            }
        }

        [Fact]
        public void DeleteArchiveRemovesItAtServiceAndShowsRowDeleted()
        {
            TestEnv.Fresh();
            MakeVault("v1");
            Upload("v1", "a.bin", 3000);
            string id = ArchiveId("a.bin");

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 1);
                Assert.Equal("You must select a row to delete", ClickOn(form, "lvUploadHistory", "none", "btnDeleteArchive_tab2_Click", "lblUploadHistoryMessage"));
                // A successful delete removes the archive at the service and marks the history row
                // instead of removing it.
                Assert.Equal("Archive deleted successfully", ClickOn(form, "lvUploadHistory", "a.bin", "btnDeleteArchive_tab2_Click", "lblUploadHistoryMessage"));

                // Column 6 of the upload history is the deleted flag.
                Assert.Equal("Y", Cells(Row(form, "lvUploadHistory", "a.bin"))[6]);
                // The Glacier list of vaults is read directly to prove the archive count dropped
                // to zero.
                Assert.Equal(0, Glacier().ListVaults(new ListVaultsRequest()).ListVaultsResult.VaultList.Single().NumberOfArchives);
                Assert.False(File.Exists(Path.Combine(StandIn, "us-west-1", "glacier", "v1", "archives", id + ".data")));
                // A second delete on the same row is refused because the row is now flagged
                // deleted.
                Assert.Equal("You can not delete a deleted archive", ClickOn(form, "lvUploadHistory", "a.bin", "btnDeleteArchive_tab2_Click", "lblUploadHistoryMessage"));
            }
        }

        [Fact]
        public void RequestVaultInventoryQueuesJobAndRefusesNoSelectionOrEmptyVault()
        {
            TestEnv.Fresh();
            MakeVault("full");
            MakeVault("empty");
            Upload("full", "a.bin", 3000);

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 0);
                Assert.Equal("You must select a Vault to request the inventory", ClickOn(form, "lvVaultDetails", "none", "btnRequestInventory_tab1_Click", "lblMessage_tab1"));
                // A vault with no archives is refused before any job is queued, as the following
                // zero-row check confirms.
                Assert.Equal("You can request an inventory list on an empty vault", ClickOn(form, "lvVaultDetails", "empty", "btnRequestInventory_tab1_Click", "lblMessage_tab1"));
                Assert.Equal(0, Sql("SELECT * FROM request_queue").Rows.Count);

                ClickOn(form, "lvVaultDetails", "full", "btnRequestInventory_tab1_Click", "lblMessage_tab1");

                DataRow job = Queue("inventory-retrieval").Rows.Cast<DataRow>().Single();
                // An inventory job carries no file name or size, so only vault, region and
                // processed are checked.
                Assert.Equal(new object[] { "full", Region, "N" }, new[] { job["vault"], job["region"], job["processed"] });
                string[] row = Cells(Row(form, "lvRequestQueue", "inventory-retrieval"));
                Assert.Equal(new[] { "full", Region, "N", job["job_id"].ToString() }, new[] { row[1], row[2], row[5], row[6] });
                Assert.Equal(2, TestEnv.Get<TabControl>(form, "tabControl1").SelectedIndex);
            }
        }

        /// <summary>Vault v1 holding a.bin, with an inventory job and an archive job for a.bin queued; returns a.bin's path.</summary>
        static string QueueJobs(long size)
        {
            MakeVault("v1");
            string path = Upload("v1", "a.bin", size);
            new AWSDownloader().Request_VaultInventory("v1", Region);
            // "OK" is the return value Request_Archive gives when the job was queued.
            Assert.Equal("OK", new AWSDownloader().Request_Archive(ArchiveId("a.bin"), "v1", Region, "a.bin"));
            return path;
        }

        static void AssertDownloaded(string path)
        {
            // The download keeps the source file's name and lands in DownloadDir; the byte
            // comparison proves the whole content came back unchanged.
            string downloaded = Path.Combine(ApplicationStorage.DownloadDir, Path.GetFileName(path));
            Assert.True(File.ReadAllBytes(path).SequenceEqual(File.ReadAllBytes(downloaded)));
        }

        static string Processed(string type)
        {
            // Only the first row of that type is read; the tests that use this queue one job per
            // type.
            return Queue(type).Rows[0]["processed"].ToString();
        }

        [Fact]
        public void ProcessSelectedJobLoadsInventoryAndDownloadsArchive()
        {
            TestEnv.Fresh();
            // 2621440 bytes is 2.5 × 1048576, which the inventory list shows as "2621440 [2.5MB]".
            string path = QueueJobs(2621440);

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 2);
                Assert.Equal("You must select a request job row to check status", ClickOn(form, "lvRequestQueue", "none", "btnProcessJob_tab4_Click", "lblQueueMessage"));
                // Processing the inventory job fills the Inventory Request Response list, whose
                // rows give the region by endpoint name ("us-west-1") rather than display name.
                Assert.Equal("Vault inventory request has been processed", ClickOn(form, "lvRequestQueue", "inventory-retrieval", "btnProcessJob_tab4_Click", "lblQueueMessage"));
                string[] inventory = Cells(Row(form, "lvVaultDetails_req", "a.bin"));
                Assert.Equal(new[] { "v1", "us-west-1", "2621440 [2.5MB]", ArchiveId("a.bin") }, new[] { inventory[1], inventory[2], inventory[4], inventory[6] });
                Assert.Equal("Y", Processed("inventory-retrieval"));
                // The raw inventory JSON is saved as "vault_inventory" by plain concatenation, so
                // DownloadDir must end with a directory separator.
                string json = File.ReadAllText(ApplicationStorage.DownloadDir + "vault_inventory");
                Assert.Contains(ArchiveId("a.bin"), json);
                string output = TestEnv.NewDir();
                // Fetching the same job output again returns the same JSON and writes it to the
                // given path, used here as a file path.
                Assert.Equal(json, new AWSDownloader().DownloadOutput(Queue("inventory-retrieval").Rows[0]["job_id"].ToString(), Region, "v1", output));
                Assert.Equal(json, File.ReadAllText(output));

                var shown = new List<string>();
                ToolStripLabel message = TestEnv.Get<ToolStripLabel>(form, "lblQueueMessage");
                // The handler writes progress into the label as it goes, so every text it shows is
                // collected to check the values reported along the way, not only the last.
                message.TextChanged += (s, e) => shown.Add(message.Text);
                Assert.Equal("Vault archive has been downloaded", ClickOn(form, "lvRequestQueue", "archive-retrieval", "btnProcessJob_tab4_Click", "lblQueueMessage"));
                AssertDownloaded(path);
                Assert.Contains("40%", shown);
                Assert.Contains("100%", shown);
                Assert.Equal(100, TestEnv.Get<ToolStripProgressBar>(form, "progressBar_tab4").Value);
                Assert.Equal("Y", Processed("archive-retrieval"));
                // Column 5 of the queue list is the processed flag, updated in the list as well as
                // in the table.
                Assert.Equal("Y", Cells(Row(form, "lvRequestQueue", "archive-retrieval"))[5]);

                // A job flagged "Y" is refused rather than processed twice.
                Assert.Equal("The selected request has already been processed", ClickOn(form, "lvRequestQueue", "archive-retrieval", "btnProcessJob_tab4_Click", "lblQueueMessage"));
            }
        }

        // An archive whose uploads row is gone (after the list was shown) is still queued, and downloads
        [Fact]
        public void ArchiveWithoutUploadsRowIsQueuedAndDownloads()
        {
            TestEnv.Fresh();
            MakeVault("v1");
            string path = Upload("v1", "a.bin", 3000);
            string archiveId = ArchiveId("a.bin");
            // Removing every uploads row after the archive id was read shows that queuing and
            // downloading need only the id, vault and region.
            new DB().ExecuteSQL("DELETE FROM uploads");
            Assert.Equal("OK", new AWSDownloader().Request_Archive(archiveId, "v1", Region, "a.bin"));

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 2);
                Assert.Equal("Vault archive has been downloaded", ClickOn(form, "lvRequestQueue", "archive-retrieval", "btnProcessJob_tab4_Click", "lblQueueMessage"));
                AssertDownloaded(path);
            }
        }

        [Fact]
        public void TimerProcessesUnprocessedJobsEvery21600Ticks()
        {
            TestEnv.Fresh();
            string path = QueueJobs(3000);

            using (frmMain form = TestEnv.MainForm())
            {
                // _autoQPCounter is a private static counter; setting it to 21599 makes the next
                // tick reach 21600, the count at which the tick processes every unprocessed job.
                typeof(frmMain).GetField("_autoQPCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 21599);
                // The timer is disabled by MainForm, so its tick handler is invoked directly once.
                TestEnv.Click(form, "timer1_Tick");

                Assert.Equal("Y", Processed("inventory-retrieval"));
                Assert.Equal("Y", Processed("archive-retrieval"));
                // The processed inventory fills the inventory list, whose column 6 holds the
                // archive id.
                Assert.Equal(ArchiveId("a.bin"), Cells(Row(form, "lvVaultDetails_req", "a.bin"))[6]);
                AssertDownloaded(path);
            }
        }

        [Fact]
        public void InventoryTabRequestsAddsToHistoryDeletesAndRefreshes()
        {
            TestEnv.Fresh();
            MakeVault("v1");
            Upload("v1", "a.bin", 3000);
            Upload("v1", "b.bin", 4000);
            new AWSDownloader().Request_VaultInventory("v1", Region);
            string idA = ArchiveId("a.bin"), idB = ArchiveId("b.bin");

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 2);
                // Processing the inventory job is what fills the tab 3 list used by the menu
                // commands below.
                ClickOn(form, "lvRequestQueue", "inventory-retrieval", "btnProcessJob_tab4_Click", "lblQueueMessage");

                Tab(form, 3);
                ClickOn(form, "lvVaultDetails_req", "a.bin", "requestSelectedArchiveToolStripMenuItem_Click", "lblTab3Message");
                // Requesting one archive from the inventory queues a job carrying its name, size
                // and region display name.
                Assert.Equal(new object[] { "a.bin", 3000L, Region }, Queue("archive-retrieval").Rows.Cast<DataRow>().Select(r => new[] { r["file_name"], r["size_in_bytes"], r["region"] }).Single());
                Tab(form, 3);
                // Requesting all archives queues one job for each inventory entry, so a.bin is now
                // queued twice and b.bin once.
                TestEnv.Click(form, "btnRequestAllArchives_tab3_Click");
                Assert.Equal(new[] { "a.bin:3000", "a.bin:3000", "b.bin:4000" },
                    Queue("archive-retrieval").Rows.Cast<DataRow>().Select(r => r["file_name"] + ":" + r["size_in_bytes"]).OrderBy(s => s).ToArray());
                // The queue list shows all three archive jobs.
                Assert.Equal(3, TestEnv.Get<ListView>(form, "lvRequestQueue").Items.Cast<ListViewItem>().Count(i => i.Text == "archive-retrieval"));

                Tab(form, 3);
                ClickOn(form, "lvVaultDetails_req", "b.bin", "addSelectedToLocalUploadHistoryToolStripMenuItem_Click", "lblTab3Message");
                // Ordering by job_id puts the original upload first and the row added from the
                // vault second.
                DataRow[] b = Sql("SELECT * FROM uploads WHERE file_name = 'b.bin' ORDER BY job_id").Rows.Cast<DataRow>().ToArray();
                // Adding an archive from the vault marks the earlier history row for that file
                // deleted and inserts a new row.
                Assert.Equal("Y", b[0]["deleted"]);
                // The new row takes its archive id, vault, region and size from the inventory, its
                // original_path holds the fixed text shown, and it is marked successful and not
                // deleted.
                Assert.Equal(new object[] { idB, "v1", Region, 4000L, "credted from vault", "N", "Y" },
                    new[] { b[1]["response"], b[1]["vault"], b[1]["region"], b[1]["size"], b[1]["original_path"], b[1]["deleted"], b[1]["success"] });
                Assert.Contains(TestEnv.Get<ListView>(form, "lvUploadHistory").Items.Cast<ListViewItem>(), i => i.Text == "b.bin" && i.SubItems[5].Text == idB && i.SubItems[6].Text == "N");

                Tab(form, 3);
                ClickOn(form, "lvVaultDetails_req", "a.bin", "deleteSelectedArchiveToolStripMenuItem_Click", "lblTab3Message");
                // Deleting from the inventory menu removes the archive's file at the service.
                Assert.False(File.Exists(Path.Combine(StandIn, "us-west-1", "glacier", "v1", "archives", idA + ".json")));
                Assert.Equal(new[] { "b.bin" }, TestEnv.Get<ListView>(form, "lvVaultDetails_req").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                // The matching history row is flagged deleted as well as removed from the
                // inventory list.
                Assert.Equal("Y", Sql("SELECT deleted FROM uploads WHERE file_name = 'a.bin'").Rows[0]["deleted"]);

                // Once old inventory requests are removed, a refresh finds nothing to show and
                // disables the list's context menu.
                ConstClass.RemoveOldInventoryRequests();
                TestEnv.Click(form, "btnRefreshInvReq_tab3_Click");
                Assert.Empty(TestEnv.Get<ListView>(form, "lvVaultDetails_req").Items);
                Assert.False(TestEnv.Get<ContextMenuStrip>(form, "contextMenuStrip1").Enabled);
            }
        }

        [Fact]
        public void FailedCallsAreListedInMessagesNewestFirst()
        {
            TestEnv.Fresh();
            MakeVault("v1");
            Upload("v1", "a.bin", 3000);
            string id = ArchiveId("a.bin");
            // The archive is deleted at the service directly, so the program still shows it as
            // present and its next calls fail.
            Glacier().DeleteArchive(new DeleteArchiveRequest { VaultName = "v1", ArchiveId = id });

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 1);
                // A failed request switches the window to tab 4, Messages.
                ClickOn(form, "lvUploadHistory", "a.bin", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage");
                Assert.Equal(4, TestEnv.Get<TabControl>(form, "tabControl1").SelectedIndex);
                Tab(form, 1);
                Assert.Equal("AWS Glacier Warning: check message tab", ClickOn(form, "lvUploadHistory", "a.bin", "btnDeleteArchive_tab2_Click", "lblUploadHistoryMessage"));

                // The messages list holds the job text and description of each failed call, the
                // delete (made last) before the request.
                Assert.Equal(new[] { "delete " + id + "|Archive not found: " + id, "Archive Request |Archive not found: " + id },
                    TestEnv.Get<ListView>(form, "lvMessages").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray());
                // The failed request queued nothing.
                Assert.Equal(0, Sql("SELECT * FROM request_queue").Rows.Count);
                // The failed delete left the history row unflagged.
                Assert.Equal("N", Cells(Row(form, "lvUploadHistory", "a.bin"))[6]);
            }
        }

        static JObject[] Topics(string region)
        {
            string dir = Path.Combine(StandIn, region, "sns");
            // Each SNS topic is kept as a JSON file in the region's sns folder; a region with no
            // such folder yields no topics.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.json").Select(f => JObject.Parse(File.ReadAllText(f))).ToArray() : new JObject[0];
        }

        static void AlertsOn()
        {
            // Fresh stores alerts as "No"; this turns them on with an e-mail address, and
            // BindSettings loads the stored settings so the program's requests see them.
            ConstClass.SetConfigSettings("access", "secret", "Yes", "alerts@example.com");
            ConstClass.BindSettings();
        }

        static void AssertNotifiesTopic(string vault, string topicArn)
        {
            VaultNotificationConfig config = Glacier(RegionEndpoint.USWest2).GetVaultNotifications(new GetVaultNotificationsRequest { VaultName = vault })
                .GetVaultNotificationsResult.VaultNotificationConfig;
            Assert.Equal(topicArn, config.SNSTopic);
            // The vault must notify on both retrieval completions.
            Assert.Equal(new[] { "ArchiveRetrievalCompleted", "InventoryRetrievalCompleted" }, config.Events);
            JObject topic = Topics("us-west-2").Single(t => (string)t["TopicArn"] == topicArn);
            // Joining every subscription into one string means the topic has exactly one, an
            // e-mail subscription to the address AlertsOn set.
            Assert.Equal("email:alerts@example.com", string.Join(",", topic["Subscriptions"].Select(s => s["Protocol"] + ":" + s["Endpoint"])));
        }

        [Fact]
        public void WithAlertsOnRequestsMakeTopicSubscribeEmailAndSetVaultNotifications()
        {
            TestEnv.Fresh();
            // Oregon maps to us-west-2, where the topic and the vault notifications are read back.
            const string oregon = "US West (Oregon)";
            MakeVault("v1", oregon);
            Upload("v1", "a.bin", 3000, oregon);
            AlertsOn();

            using (frmMain form = TestEnv.MainForm())
            {
                Tab(form, 0);
                ClickOn(form, "lvVaultDetails", "v1", "btnRequestInventory_tab1_Click", "lblMessage_tab1");
                // The inventory request with alerts on creates exactly one topic in the vault's
                // region.
                JObject first = Topics("us-west-2").Single();
                Assert.StartsWith("arn:aws:sns:us-west-2:", (string)first["TopicArn"]);
                AssertNotifiesTopic("v1", (string)first["TopicArn"]);

                Tab(form, 1);
                ClickOn(form, "lvUploadHistory", "a.bin", "btnRequestArchive_tab2_Click", "lblUploadHistoryMessage");
                // The archive job records its topic ARN in the queue, and the vault's
                // notifications now point at that topic.
                string topicArn = Queue("archive-retrieval").Rows[0]["topic_arn"].ToString();
                AssertNotifiesTopic("v1", topicArn);
                // No topic is made in the default region.
                Assert.Empty(Topics("us-west-1"));
            }
        }

        [Fact]
        public void TestStuffButtonDeletesOldTopicsInAllRegions()
        {
            TestEnv.Fresh();
            MakeVault("v1", "US East (Northern Virginia)");
            MakeVault("v2", "EU (Ireland)");
            AlertsOn();
            new AWSDownloader().Request_VaultInventory("v1", "US East (Northern Virginia)");
            new AWSDownloader().Request_VaultInventory("v2", "EU (Ireland)");
            // One topic exists in each of the two vault regions before the button is clicked.
            Assert.Single(Topics("us-east-1"));
            Assert.Single(Topics("eu-west-1"));

            using (frmMain form = TestEnv.MainForm())
                TestEnv.Click(form, "button1_Click_1");

            // After the click, none of these five regions lists any topic.
            foreach (RegionEndpoint region in new[] { RegionEndpoint.USEast1, RegionEndpoint.USWest1, RegionEndpoint.USWest2, RegionEndpoint.EUWest1, RegionEndpoint.APNortheast1 })
                Assert.Empty(new AmazonSimpleNotificationServiceClient(Credentials, region).ListTopics(new ListTopicsRequest()).ListTopicsResult.Topics);
        }

        /// <summary>Clicks handler with no program on PATH that could open a document or folder.</summary>
        static void ClickWithNoOpener(frmMain form, string handler)
        {
            string pathVariable = Environment.GetEnvironmentVariable("PATH");
            // The folder named here is never created, so no program can be found through PATH; the
            // original value is restored in finally even if the handler throws.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(TestEnv.Root, "no-opener"));
            try
            {
                TestEnv.Click(form, handler);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", pathVariable);
            }
        }

        [Fact]
        public void HelpDocumentBesideTheProgramRecordsAMessageWhenItCannotOpen()
        {
            TestEnv.Fresh();
            // The help document has to sit beside the program's assembly for the handler to find
            // it.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(new Uri(typeof(frmMain).Assembly.CodeBase).LocalPath), "BrideVel.pdf")));
            using (frmMain form = TestEnv.MainForm())
            {
                ClickWithNoOpener(form, "helpDocumentToolStripMenuItem_Click");
                // The failed open leaves exactly one message row naming the command and the
                // document.
                ListViewItem row = TestEnv.Get<ListView>(form, "lvMessages").Items.Cast<ListViewItem>().Single();
                Assert.Equal("Help Document", row.SubItems[1].Text);
                Assert.Equal("Can not open BrideVel.pdf", row.SubItems[2].Text);
            }
        }

        [Fact]
        public void OpenDownloadFolderRecordsMissingDirectoryWhenItCannotOpen()
        {
            TestEnv.Fresh();
            using (frmMain form = TestEnv.MainForm())
            {
                // The download folder is removed after the window opens, so the handler finds it
                // missing.
                Directory.Delete(ApplicationStorage.DownloadDir, true);
                ClickWithNoOpener(form, "openDownloadFolderToolStripMenuItem_Click");
                // The recorded message is read from ConstClass rather than from the list view.
                Messages message = ConstClass.GetMessages().Cast<Messages>().Single();
                Assert.Equal("Open Download Folder", message.Job);
                Assert.Equal("Missing Directory: " + ApplicationStorage.DownloadDir, message.Description);
            }
        }

        // Xvfb has no window manager, so the window can't be minimised here; it starts in the tray state frmMain_Resize leaves.
        [Fact]
        public void TrayIconClickRestoresWindow()
        {
            TestEnv.Fresh();
            using (frmMain form = TestEnv.MainForm())
            {
                NotifyIcon icon = TestEnv.Get<NotifyIcon>(form, "notifyIcon1");
                // Showing the tray icon and hiding the form reproduces the tray state by hand.
                icon.Visible = true;
                form.Hide();

                TestEnv.Click(form, "notifyIcon1_Click");
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.False(icon.Visible);
                // Clicking the icon shows the form again, hides the icon and sets the window state
                // back to Normal.
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        [Fact]
        public void ExitEndsTheProgramsMessageLoop()
        {
            TestEnv.Fresh();
            frmMain form = null;
            Exception error = null;
            var shown = new ManualResetEventSlim();
            // The form runs under Application.Run on its own STA thread, so the exit handler has a
            // real message loop to end.
            var ui = new Thread(() =>
            {
                try
                {
                    form = new frmMain();
                    // The timer is disabled before the loop starts so no tick runs during the
                    // test.
                    TestEnv.Get<System.Windows.Forms.Timer>(form, "timer1").Enabled = false;
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                }
                catch (Exception x)
                {
                    // A failure in the constructor or in Run is captured and shown is set, so the
                    // wait below does not hang.
                    error = x;
                    shown.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.Wait(60000));
            Assert.Null(error);

            // BeginInvoke runs the exit handler on the form's own thread.
            form.BeginInvoke(new Action(() => TestEnv.Click(form, "exitToolStripMenuItem_Click")));
            // The thread ending within the time limit proves the message loop returned, and the
            // form ends up disposed.
            Assert.True(ui.Join(60000));
            Assert.Null(error);
            Assert.True(form.IsDisposed);
        }
    }
}
