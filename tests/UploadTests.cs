/*
 * Tests uploads end to end: each test resets state with TestEnv.Fresh, creates a vault, fills the
 * main form's boxes and calls its click handlers through TestEnv, then pumps messages until the
 * upload ends. Results are checked in three places: the rows of lvUploadHistory, the uploads and
 * mpu_* tables read through DB, and the service itself. For the service check, an
 * archive-retrieval job's body is compared by SHA-256 with the local file, or an inventory job
 * lists archive ids and tree hashes. Multipart progress is checked by recording every text
 * lblUploadStatus takes and pulling out the part numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Amazon;
using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon.Runtime;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AWSGlacier.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Region display name as the form's combo boxes list it; history rows hold it in column 4.
        /// </summary>
        const string Region = "EU (Ireland)";
        /// <summary>
        /// 16 × 1,048,576 = 16,777,216 bytes, the part length used when sending parts by hand;
        /// logged offsets are seq × PartSize, so the second part starts at 16,777,216.
        /// </summary>
        const long PartSize = 16 << 20;

        /// <summary>
        /// A 300,000-byte file gives one history row: name as item text, vault in column 2, region
        /// in 4, archive id in 5 and done flag in 7.
        /// </summary>
        [Fact]
        public void SmallFileUploadsOnceAndNewFilesOnlySkipsRepeat()
        {
            TestEnv.Fresh();
            string file = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "j6", "small.bin"), 300000);
            using (frmMain form = FormOnVault("v6"))
            {
                StartUpload(form, file);
                ListViewItem row = Assert.Single(Rows(form));
                Assert.Equal(new[] { "small.bin", "v6", Region }, new[] { row.Text, Col(row, 2), Col(row, 4) });
                Assert.Equal("Y", Col(row, 7));
                AssertArchiveHolds("v6", Col(row, 5), file);

                // With cbNewFilesOnly set, a path already in uploads is refused before any
                // transfer, so the row count stays at one.
                TestEnv.Get<CheckBox>(form, "cbNewFilesOnly").Checked = true;
                TestEnv.Click(form, "toolStripUpload_Click");
                Assert.Equal("small.bin uploaded before", TestEnv.Text(form, "lblUploadStatus"));
                Assert.Single(Rows(form));
                // Exactly one uploads record shows the refused attempt wrote nothing to the
                // database.
                Assert.Equal(1, new DB().GetDataSet("SELECT * FROM uploads").Rows.Count);

                // An empty file: its transfer reports no progress, and the upload still ends.
                TestEnv.Get<TextBox>(form, "tbFileName").Text = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "j6", "empty.txt"), 0);
                TestEnv.Click(form, "toolStripUpload_Click");
                // A 30-second limit instead of the default 600 makes a hang on the empty file fail
                // quickly.
                WaitForUpload(form, 30);
                // The history now has two rows, so the empty file's row is picked by name.
                Assert.Equal("Y", Col(Rows(form).Single(r => r.Text == "empty.txt"), 7));
            }
        }

        [Fact]
        public void LargeFileUploadsInSixteenMiBParts()
        {
            TestEnv.Fresh();
            // 104,869,945 bytes split into 16,777,216-byte parts gives 6 full parts plus 4,206,649
            // bytes, so 7 parts.
            string file = BigFile("j7");
            using (frmMain form = FormOnVault("v7"))
            {
                // Recording starts before the upload so that every part message is captured.
                List<string> texts = RecordStatus(form);
                StartUpload(form, file);
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, PartsShown(texts, "big.bin"));
                ListViewItem row = Assert.Single(Rows(form));
                Assert.Equal("Y", Col(row, 7));
                // Column 9 holds the multipart upload id; a finished upload must leave no
                // mpu_uploads or mpu_parts rows for it.
                string uploadId = Col(row, 9);
                Assert.NotEmpty(uploadId);
                Assert.Equal(0, new DB().GetDataSet("SELECT * FROM mpu_uploads WHERE upload_id = '" + uploadId + "'").Rows.Count);
                Assert.Equal(0, new DB().GetDataSet("SELECT * FROM mpu_parts WHERE upload_id = '" + uploadId + "'").Rows.Count);
                AssertArchiveHolds("v7", Col(row, 5), file);
            }
        }

        [Fact]
        public void DirectoryUploadsEveryNonHiddenFileOnce()
        {
            TestEnv.Fresh();
            string dir = Path.Combine(TestEnv.Root, "j8");
            TestEnv.MakeFile(Path.Combine(dir, "a.txt"), 1000);
            TestEnv.MakeFile(Path.Combine(dir, "sub", "b.txt"), 2000);
            TestEnv.MakeFile(Path.Combine(dir, ".hidden"), 3000);
            using (frmMain form = FormOnVault("v8"))
            {
                TestEnv.Get<TextBox>(form, "tbDirectory").Text = dir;
                // The private _dirUpload flag is set by reflection so the click takes its path
                // from tbDirectory.
                typeof(frmMain).GetField("_dirUpload", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                TestEnv.Click(form, "toolStripUpload_Click");
                // Only the uploading flag is awaited here; the status label is not checked.
                TestEnv.PumpUntil(() => !Globals.Uploading);

                ListViewItem[] rows = Rows(form).OrderBy(r => r.Text).ToArray();
                // b.txt in a subfolder is included and .hidden is not.
                Assert.Equal(new[] { "a.txt", "b.txt" }, rows.Select(r => r.Text));
                Assert.All(rows, r => Assert.Equal("Y", Col(r, 7)));
                // History archive ids must match the vault inventory exactly, so no file was sent
                // twice and the hidden file left no archive.
                Assert.Equal(rows.Select(r => Col(r, 5)).OrderBy(x => x),
                    Inventory("v8").Select(a => (string)a["ArchiveId"]).OrderBy(x => x));
            }
        }

        [Fact]
        public void FailedUploadsUploadAgainAndMultipartResumesAfterRecordedParts()
        {
            TestEnv.Fresh();
            Assert.True(new AWSVault().CreateVault("v9", Region));
            string small = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "j9", "small.bin"), 5000);
            // Logs a failed upload for the small file without sending anything, giving the history
            // a row that re-upload can act on.
            ConstClass.LogUploadFailed("v9", small, Region);
            string big = BigFile("j9");
            // Leaves the big file recorded as a failed multipart upload with parts 1 and 2 already
            // in the vault.
            FailMultipartAfterTwoParts("v9", big);

            using (frmMain form = TestEnv.MainForm())
            {
                ReUpload(form, "small.bin");
                // Re-uploading adds a new row, so the row is found by name together with done flag
                // Y.
                ListViewItem again = Rows(form).Single(r => r.Text == "small.bin" && Col(r, 7) == "Y");
                Assert.Equal(new[] { "v9", Region }, new[] { Col(again, 2), Col(again, 4) });
                AssertArchiveHolds("v9", Col(again, 5), small);

                List<string> texts = RecordStatus(form);
                ReUpload(form, "big.bin");
                // Parts 1 and 2 come from the recorded parts, so only 3 to 7 are sent.
                Assert.Equal(new[] { 3, 4, 5, 6, 7 }, PartsShown(texts, "big.bin"));
                ListViewItem row = Rows(form).Single(r => r.Text == "big.bin");
                Assert.Equal("Y", Col(row, 7));
                // A whole-file tree hash equal to the inventory's SHA256TreeHash shows the resumed
                // parts joined the earlier ones at the right offsets.
                string treeHash;
                using (FileStream f = File.OpenRead(big))
                    treeHash = TreeHashGenerator.CalculateTreeHash(f);
                JToken archive = Inventory("v9").Single(a => (string)a["ArchiveId"] == Col(row, 5));
                Assert.Equal(treeHash, (string)archive["SHA256TreeHash"]);
            }
        }

        [Fact]
        public void DroppedFileFillsFileBoxAndMissingOneIsIgnored()
        {
            TestEnv.Fresh();
            string file = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "j27", "drop.bin"), 10);
            using (frmMain form = TestEnv.MainForm())
            {
                Drop(form, file);
                Assert.Equal(file, TestEnv.Text(form, "tbFileName"));
                // Dropping a path that does not exist leaves the previous file name in place.
                Drop(form, file + ".missing");
                Assert.Equal(file, TestEnv.Text(form, "tbFileName"));
            }
        }

        /// <summary>
        /// Creates the vault, opens the form and selects the region; DoEvents lets the selection
        /// change be handled before cboVault_upload is read.
        /// </summary>
        static frmMain FormOnVault(string vault)
        {
            Assert.True(new AWSVault().CreateVault(vault, Region));
            frmMain form = TestEnv.MainForm();
            TestEnv.Get<ToolStripComboBox>(form, "toolStripCboRegion").SelectedItem = Region;
            Application.DoEvents();
            Assert.Equal(vault, TestEnv.Text(form, "cboVault_upload"));
            return form;
        }

        static void StartUpload(frmMain form, string file)
        {
            TestEnv.Get<TextBox>(form, "tbFileName").Text = file;
            TestEnv.Click(form, "toolStripUpload_Click");
            WaitForUpload(form);
        }

        /// <summary>
        /// Switches to the history tab and selects the row by text. It then requires exactly that
        /// row to be selected and the re-upload button to be enabled before clicking.
        /// </summary>
        static void ReUpload(frmMain form, string fileName)
        {
            TestEnv.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
            TestEnv.Select(form, "lvUploadHistory", fileName);
            Assert.Equal(fileName, TestEnv.Get<ListView>(form, "lvUploadHistory").SelectedItems.Cast<ListViewItem>().Single().Text);
            Assert.True(TestEnv.Get<ToolStripButton>(form, "btnReUpload_tab2").Enabled);
            TestEnv.Click(form, "btnReUpload_tab2_Click");
            WaitForUpload(form);
        }

        /// <summary>
        /// Pumps messages until the status reads Success or starts with Failure and the uploading
        /// flag is clear, for up to seconds. A failure therefore ends the wait early and then fails
        /// the Success assertion.
        /// </summary>
        static void WaitForUpload(frmMain form, int seconds = 600)
        {
            TestEnv.PumpUntil(() =>
            {
                string status = TestEnv.Text(form, "lblUploadStatus");
                return (status == "Success" || status.StartsWith("Failure")) && !Globals.Uploading;
            }, seconds);
            Assert.Equal("Success", TestEnv.Text(form, "lblUploadStatus"));
        }

        /// <summary>
        /// Captures every status text through TextChanged, including short-lived part messages that
        /// a later read would miss; the handler stays attached for the form's lifetime.
        /// </summary>
        static List<string> RecordStatus(frmMain form)
        {
            var texts = new List<string>();
            Label label = TestEnv.Get<Label>(form, "lblUploadStatus");
            label.TextChanged += (s, e) => texts.Add(label.Text);
            return texts;
        }

        /// <summary>
        /// Returns distinct part numbers in order of first appearance; for example the texts part
        /// 3, part 3, part 4 give [3, 4].
        /// </summary>
        static int[] PartsShown(List<string> texts, string fileName)
        {
            var parts = new List<int>();
            foreach (string text in texts)
            {
                Match m = Regex.Match(text, "^" + Regex.Escape(fileName) + @" MPU: Uploading part (\d+) of 7$");
                if (m.Success && !parts.Contains(int.Parse(m.Groups[1].Value)))
                    parts.Add(int.Parse(m.Groups[1].Value));
            }
            // Every part message for any file must say "of 7", so a wrong part count fails even
            // where the regex did not match.
            Assert.All(texts.Where(t => t.Contains("Uploading part")), t => Assert.EndsWith(" of 7", t));
            return parts.ToArray();
        }

        /// <summary>
        /// Calls the drop handler directly with a null sender and a FileDrop data object holding
        /// one path.
        /// </summary>
        static void Drop(frmMain form, string path)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            TestEnv.Call(form, "tbFileName_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        static ListViewItem[] Rows(frmMain form)
        {
            return TestEnv.Get<ListView>(form, "lvUploadHistory").Items.Cast<ListViewItem>().ToArray();
        }

        /// <summary>
        /// SubItems[0] is the item text itself, so column indexes count from the name.
        /// </summary>
        static string Col(ListViewItem row, int i)
        {
            return row.SubItems[i].Text;
        }

        static string BigFile(string dir)
        {
            return TestEnv.MakeFile(Path.Combine(TestEnv.Root, dir, "big.bin"), (100L << 20) + 12345, 3);
        }

        /// <summary>What AWSUploaderMPU.Upload records when it fails after two parts reached the service.</summary>
        static void FailMultipartAfterTwoParts(string vault, string file)
        {
            // Replays what a multipart upload does up to two sent parts, using the uploader only
            // for its initiate and logging steps.
            using (AWSUploaderMPU uploader = new AWSUploaderMPU(vault, file, Region))
            using (AmazonGlacierClient client = Client())
            using (FileStream input = File.OpenRead(file))
            {
                string uploadId = uploader.InitiateMultipartUpload();
                ConstClass.LogMPUStart(uploadId, file, vault, Region);
                // _uploadId is set by reflection so that LogBeginUpload and LogFailedUpload record
                // against this upload id.
                typeof(AWSUploaderMPU).GetField("_uploadId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uploader, uploadId);
                TestEnv.Call(uploader, "LogBeginUpload");
                for (int seq = 0; seq < 2; seq++)
                {
                    // Each call reads the next PartSize bytes of input, so the two passes cover
                    // offsets 0 and 16,777,216.
                    Stream part = GlacierUtils.CreatePartStream(input, PartSize);
                    string checksum = TreeHashGenerator.CalculateTreeHash(part);
                    var request = new UploadMultipartPartRequest { VaultName = vault, Body = part, Checksum = checksum, UploadId = uploadId };
                    // Ranges are inclusive: part 0 covers 0 to 16,777,215 and part 1 covers
                    // 16,777,216 to 33,554,431.
                    request.SetRange(seq * PartSize, seq * PartSize + part.Length - 1);
                    client.UploadMultipartPart(request);
                    ConstClass.LogMPUParts(uploadId, checksum, seq * PartSize, seq);
                }
                TestEnv.Call(uploader, "LogFailedUpload");
            }
        }

        static AmazonGlacierClient Client()
        {
            // EUWest1 is the endpoint that matches the "EU (Ireland)" region used throughout.
            return new AmazonGlacierClient(new BasicAWSCredentials("access", "secret"), RegionEndpoint.EUWest1);
        }

        static Stream JobOutput(AmazonGlacierClient client, string vault, JobParameters job)
        {
            // The output is read right after the job starts, with no polling for completion.
            string jobId = client.InitiateJob(new InitiateJobRequest { VaultName = vault, JobParameters = job }).InitiateJobResult.JobId;
            return client.GetJobOutput(new GetJobOutputRequest { VaultName = vault, JobId = jobId }).GetJobOutputResult.Body;
        }

        static JArray Inventory(string vault)
        {
            using (AmazonGlacierClient client = Client())
            using (StreamReader reader = new StreamReader(JobOutput(client, vault, new JobParameters { Type = "inventory-retrieval" })))
                return (JArray)JObject.Parse(reader.ReadToEnd())["ArchiveList"];
        }

        static void AssertArchiveHolds(string vault, string archiveId, string file)
        {
            using (AmazonGlacierClient client = Client())
            using (Stream body = JobOutput(client, vault, new JobParameters { Type = "archive-retrieval", ArchiveId = archiveId }))
            using (Stream expected = File.OpenRead(file))
            using (SHA256 sha = SHA256.Create())
                Assert.Equal(sha.ComputeHash(expected), sha.ComputeHash(body));
        }
    }
}
