using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Amazon;
using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon.Runtime;
using Xunit;

namespace AWSGlacier.Tests
{
    public class FormsTests
    {
        const string Oregon = "US West (Oregon)";

        /// <summary>
        /// Turns each row of a list view into one string of its sub-item texts joined by "|", so
        /// whole rows can be compared as text.
        /// </summary>
        static string[] Items(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void SettingsAreSavedAndReadBackAndABadEmailIsRefused()
        {
            TestEnv.Fresh();
            using (frmConfig form = new frmConfig())
            {
                form.Show();
                Assert.Equal("me@example.com", TestEnv.Text(form, "tbEmail"));
                TestEnv.Get<TextBox>(form, "tbAccessKey").Text = "other";
                TestEnv.Get<TextBox>(form, "tbEmail").Text = "not-an-address";
                TestEnv.Click(form, "btnSave_Click");
                Assert.Equal("That e-mail address is not valid", TestEnv.Text(form, "lblMessage"));
                // A refused save must leave both the globals and the config row exactly as they
                // were, including the access key that was changed to "other" on the form.
                Assert.Equal("access|secret|No|me@example.com", string.Join("|", Globals.AWSAccessCode, Globals.AWSSecretKey, Globals.SNSAlerts, Globals.Email));
                Assert.Equal("access|secret|No|me@example.com", TestEnv.Rows("SELECT * FROM config"));

                TestEnv.Get<TextBox>(form, "tbAccessKey").Text = "AK2";
                // The apostrophe in the secret key must survive the round trip into the config row
                // without breaking the statement.
                TestEnv.Get<TextBox>(form, "tbSecretKey").Text = "SK'2";
                TestEnv.Get<ComboBox>(form, "cboSNSAlerts").SelectedItem = "Yes";
                // The spaces around the address must be trimmed before it is checked and stored.
                TestEnv.Get<TextBox>(form, "tbEmail").Text = " you@example.org ";
                TestEnv.Click(form, "btnSave_Click");
                // A save that succeeds closes and disposes the form.
                Assert.True(form.IsDisposed);
            }
            Assert.Equal("AK2|SK'2|Yes|you@example.org", string.Join("|", Globals.AWSAccessCode, Globals.AWSSecretKey, Globals.SNSAlerts, Globals.Email));
            Assert.Equal("AK2|SK'2|Yes|you@example.org", TestEnv.Rows("SELECT * FROM config"));
        }

        /// <summary>
        /// Application.DoEvents lets queued window messages run before OpenForms is searched.
        /// Single then fails if no schedule form, or more than one, is open.
        /// </summary>
        static frmSchedule OpenSchedule(frmMain main)
        {
            TestEnv.Click(main, "scheduleToolStripMenuItem_Click");
            Application.DoEvents();
            return Application.OpenForms.OfType<frmSchedule>().Single();
        }

        [Fact]
        public void ScheduleIsSavedShownRunOnceADayForNewFilesAndDeleted()
        {
            TestEnv.Fresh();
            Assert.True(new AWSVault().CreateVault("backup", Oregon));
            string dir = TestEnv.NewDir();
            string a = TestEnv.MakeFile(Path.Combine(dir, "a.txt"), 1000);
            TestEnv.MakeFile(Path.Combine(dir, "b.txt"), 2000);
            ConstClass.LogUpload("backup", a, "earlier", Oregon);
            using (frmMain main = TestEnv.MainForm())
            {
                frmSchedule form = OpenSchedule(main);
                TestEnv.Get<TextBox>(form, "tbDirectory").Text = dir + "-missing";
                TestEnv.Click(form, "btnSave_Click");
                Assert.Equal("That directory does not exist", TestEnv.Text(form, "lblMessage"));
                Assert.Equal("", TestEnv.Rows("SELECT * FROM simple_schedule"));

                while (DateTime.Now.Second > 40)
                    Thread.Sleep(200);
                TestEnv.Get<TextBox>(form, "tbDirectory").Text = dir;
                TestEnv.Get<ComboBox>(form, "cboRegion").SelectedItem = Oregon;
                TestEnv.Get<ComboBox>(form, "cboVault").Text = "backup";
                TestEnv.Get<DateTimePicker>(form, "dtpTime").Value = DateTime.Now;
                TestEnv.Click(form, "btnSave_Click");
                string time = DateTime.Now.ToShortTimeString();
                // The status strip shows the saved schedule as [vault "directory" to vault at
                // time].
                string shown = "[backup \"" + dir + "\" to backup at " + time + "]";
                Assert.Equal(shown, TestEnv.Text(main, "lblSchdeule_StatusStrip"));

                // a.txt was already logged under the same name and size, so the tick should upload
                // only b.txt. Its response then holds the new archive ID.
                TestEnv.Click(main, "timer1_Tick");
                string[] uploads = TestEnv.Rows("SELECT file_name, response FROM uploads ORDER BY job_id").Split(',');
                Assert.Equal(2, uploads.Length);
                Assert.Equal("a.txt|earlier", uploads[0]);
                Assert.StartsWith("b.txt|", uploads[1]);
                string archive = uploads[1].Substring("b.txt|".Length);
                Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("AWS_STANDIN_DIR"), "us-west-2", "glacier", "backup", "archives", archive + ".json")));
                Assert.StartsWith(shown + " : last backup ", TestEnv.Text(main, "lblSchdeule_StatusStrip"));

                // c.txt is new, but the schedule has already run today. A second tick in the same
                // minute must therefore add no row, leaving two uploads.
                TestEnv.MakeFile(Path.Combine(dir, "c.txt"), 3000);
                Assert.Equal(time, DateTime.Now.ToShortTimeString());
                TestEnv.Click(main, "timer1_Tick");
                Assert.Equal(2, TestEnv.Rows("SELECT job_id FROM uploads").Split(',').Length);

                form = OpenSchedule(main);
                Assert.Equal(dir, TestEnv.Text(form, "tbDirectory"));
                TestEnv.Click(form, "btnDelete_Click");
                Assert.Equal("[no scheduled backups]", TestEnv.Text(main, "lblSchdeule_StatusStrip"));
                Assert.Equal("", TestEnv.Rows("SELECT * FROM simple_schedule"));
            }
        }

        /// <summary>
        /// Snapshots six tables as "name:" followed by their key column, so each cleanup step can
        /// be compared as one string.
        /// </summary>
        static string State()
        {
            return string.Join(" ",
                "inv:" + TestEnv.Rows("SELECT archive_id FROM vault_inventory ORDER BY archive_id"),
                "up:" + TestEnv.Rows("SELECT file_name FROM uploads ORDER BY file_name"),
                "q:" + TestEnv.Rows("SELECT job_id FROM request_queue ORDER BY job_id"),
                "err:" + TestEnv.Rows("SELECT class_method FROM errors"),
                "mpu:" + TestEnv.Rows("SELECT upload_id FROM mpu_uploads ORDER BY upload_id"),
                "parts:" + TestEnv.Rows("SELECT upload_id FROM mpu_parts ORDER BY upload_id"));
        }

        [Fact]
        public void EachCleanUpRemovesOnlyTheRowsItNames()
        {
            TestEnv.Fresh();
            DB db = new DB();
            db.ExecuteSQL("INSERT INTO vault_inventory (archive_id, vault, region) VALUES ('i1','v','us-west-2'), ('i2','v','us-west-2')");
            db.ExecuteSQL(@"INSERT INTO uploads (file_name, response, deleted, success, mpu_upload_id) VALUES
                ('del','a1','Y','Y',NULL), ('kept','a2','N','Y',NULL), ('oldrun','Running','N','Y',NULL), ('newrun','Running','N','Y',NULL),
                ('failed','FAILED','N','N','fail1'), ('ok','a3','N','Y','ok1')");
            // oldrun is stamped four days ago and newrun today, so only oldrun counts as an old
            // running upload.
            db.ExecuteSQL("UPDATE uploads SET date_created = datetime('now','localtime','-4 days') WHERE file_name = 'oldrun'");
            db.ExecuteSQL("INSERT INTO request_queue (job_id, processed) VALUES ('done','Y'), ('old','N'), ('new','N')");
            // The request "old" is three days old and counts as expired, while "new" does not.
            db.ExecuteSQL("UPDATE request_queue SET date_created = datetime('now','localtime','-3 days') WHERE job_id = 'old'");
            ConstClass.AddToUserErrorList("e", "message");
            // Each of the three multipart uploads gets one part row. orphan1 has no row in
            // uploads, while fail1 belongs to the failed upload and ok1 to a successful one.
            foreach (string id in new[] { "fail1", "ok1", "orphan1" })
            {
                db.ExecuteSQL("INSERT INTO mpu_uploads (upload_id, file_name) VALUES ('" + id + "','f')");
                ConstClass.LogMPUParts(id, "sum", 0, 0);
            }
            Assert.Equal("inv:i1,i2 up:del,failed,kept,newrun,ok,oldrun q:done,new,old err:e mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1", State());

            // Each entry holds the handler to click, the label expected before " done", and the
            // state expected afterwards. The steps run in order, so each state differs from the
            // previous one only by the rows that step removes.
            var steps = new[]
            {
                new[] { "btnRemoveOldInventoryRequests_Click", "Remove old inventory requests", "inv: up:del,failed,kept,newrun,ok,oldrun q:done,new,old err:e mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1" },
                new[] { "btnRemoveDeletedUploads_Click", "Remove deleted uploads", "inv: up:failed,kept,newrun,ok,oldrun q:done,new,old err:e mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1" },
                new[] { "btnRemoveProcessedJobs_Click", "Remove processed jobs", "inv: up:failed,kept,newrun,ok,oldrun q:new,old err:e mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1" },
                new[] { "btnRemoveExpiredRequests_Click", "Remove expired requests", "inv: up:failed,kept,newrun,ok,oldrun q:new err:e mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1" },
                new[] { "btnRemoveMessages_Click", "Remove messages", "inv: up:failed,kept,newrun,ok,oldrun q:new err: mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1" },
                new[] { "btnRemoveOldRunningUploads_Click", "Remove old running uploads", "inv: up:failed,kept,newrun,ok q:new err: mpu:fail1,ok1,orphan1 parts:fail1,ok1,orphan1" },
                new[] { "btnRemoveFailedUploads_Click", "Remove failed uploads", "inv: up:kept,newrun,ok q:new err: mpu:ok1 parts:ok1" },
                new[] { "btnRemoveUploadHistory_Click", "Remove upload history", "inv: up: q:new err: mpu:ok1 parts:ok1" },
            };
            using (frmUtility form = new frmUtility())
            {
                form.Show();
                foreach (string[] step in steps)
                {
                    TestEnv.Click(form, step[0]);
                    Assert.Equal(step[1] + " done", TestEnv.Text(form, "lblMessage"));
                    Assert.Equal(step[2], State());
                }
            }
        }

        [Fact]
        public void MpuReviewListsUploadsWithTheServicePartsAndMarksOneErrored()
        {
            TestEnv.Fresh();
            Assert.True(new AWSVault().CreateVault("big", Oregon));
            // 51 parts of 1 MiB: more than the service lists in one answer
            string file = TestEnv.MakeFile(Path.Combine(TestEnv.NewDir(), "big.bin"), 51 << 20);
            string uploadId;
            var sent = new List<string>();
            using (AmazonGlacierClient client = new AmazonGlacierClient(new BasicAWSCredentials("access", "secret"), RegionEndpoint.USWest2))
            using (FileStream input = File.OpenRead(file))
            {
                // Each part is 1 MiB (1,048,576 bytes), matching the slices taken below.
                uploadId = client.InitiateMultipartUpload(new InitiateMultipartUploadRequest { VaultName = "big", PartSize = 1 << 20, ArchiveDescription = "big.bin" })
                    .InitiateMultipartUploadResult.UploadId;
                for (int start = 0; start < 51 << 20; start += 1 << 20)
                {
                    // Parts are read from input one after another, so start follows the offset of
                    // each slice.
                    Stream part = GlacierUtils.CreatePartStream(input, 1 << 20);
                    string hash = TreeHashGenerator.CalculateTreeHash(part);
                    UploadMultipartPartRequest request = new UploadMultipartPartRequest { VaultName = "big", UploadId = uploadId, Body = part, Checksum = hash };
                    // The range end is inclusive: the first part is 0-1048575 and the last is
                    // 52428800-53477375.
                    request.SetRange(start, start + (1 << 20) - 1);
                    client.UploadMultipartPart(request);
                    sent.Add(start + "-" + (start + (1 << 20) - 1) + "|" + hash);
                }
            }
            // The second start names an upload the service never saw, so the review must show it
            // with no parts.
            ConstClass.LogMPUStart(uploadId, file, "big", Oregon);
            ConstClass.LogMPUStart("unknown-upload", file, "big", Oregon);

            using (frmMPUReview form = new frmMPUReview())
            {
                form.Show();
                ListView uploads = TestEnv.Get<ListView>(form, "lvUploads"), parts = TestEnv.Get<ListView>(form, "lvParts");
                Assert.Equal(new[] { "unknown-upload", uploadId }.OrderBy(x => x), Items(uploads).Select(r => r.Split('|')[0]).OrderBy(x => x));
                // Columns 1 to 5 must read file name, vault, region, the size 53477376 and an
                // empty status for both uploads.
                Assert.All(Items(uploads), r => Assert.Equal("big.bin|big|" + Oregon + "|" + (51 << 20) + "|", string.Join("|", r.Split('|').Skip(1).Take(5))));

                TestEnv.Select(form, "lvUploads", uploadId);
                // All 51 parts must appear in upload order with the hashes that were sent,
                // although the service gives fewer in one answer.
                Assert.Equal(sent, Items(parts));
                TestEnv.Select(form, "lvUploads", "unknown-upload");
                // An upload the service does not know gets a single placeholder row.
                Assert.Equal("Nothing from Glacier", parts.Items.Cast<ListViewItem>().Single().Text);

                // This marks the upload selected last, unknown-upload. The status column shows "E"
                // and its mpu_uploads row gets success "E", while the other row stays empty.
                TestEnv.Click(form, "btnMarkError_Click");
                Assert.Equal("E", uploads.Items.Cast<ListViewItem>().Single(i => i.Text == "unknown-upload").SubItems[5].Text);
                Assert.Equal(uploadId + "|,unknown-upload|E", TestEnv.Rows("SELECT upload_id, success FROM mpu_uploads ORDER BY upload_id"));
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndClosesOnAClickOnceTheMainWindowIsUp()
        {
            TestEnv.Fresh();
            // While AboutUs is false the splash acts as a loading screen, so a click must not
            // close it.
            Globals.AboutUs = false;
            using (frmSplash loading = new frmSplash())
            {
                loading.Show();
                TestEnv.Click(loading, "frmSplash_Click");
                Assert.True(loading.Visible);
            }
            using (frmMain main = TestEnv.MainForm())
            {
                TestEnv.Click(main, "aboutToolStripMenuItem_Click");
                frmSplash about = Application.OpenForms.OfType<frmSplash>().Single();
                // Opened from the menu, the form shows the main assembly's version, and one click
                // disposes it and removes it from OpenForms.
                Assert.Equal("Version " + typeof(frmMain).Assembly.GetName().Version, TestEnv.Text(about, "lblVersion"));
                TestEnv.Click(about, "frmSplash_Click");
                Assert.True(about.IsDisposed);
                Assert.Empty(Application.OpenForms.OfType<frmSplash>());
            }
        }
    }
}
