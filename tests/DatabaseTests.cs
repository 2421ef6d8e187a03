using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace AWSGlacier.Tests
{
    public class DatabaseTests
    {
        const string Oregon = "US West (Oregon)";

        // The schedule's day rule beyond the timer's own runs: yesterday's run does not count.
        [Fact]
        public void RanTodayDoesNotHoldForYesterdaysRun()
        {
            TestEnv.Fresh();
            ConstClass.AddSchedule(TestEnv.NewDir(), "10:00", "v", Oregon);
            new DB().ExecuteSQL("UPDATE simple_schedule SET last_run = datetime('now','localtime','-1 day')");
            Assert.Equal("N", ConstClass.RanToday());
        }

        [Fact]
        public void UploadedBeforeMatchesNameAndSizeOfRowsNotDeleted()
        {
            TestEnv.Fresh();
            // The apostrophe would end a quoted SQL literal, so the lookups below only match if
            // the name reaches the query intact.
            string file = TestEnv.MakeFile(Path.Combine(TestEnv.NewDir(), "O'Brien.txt"), 100);
            ConstClass.LogUpload("v", file, "archive", Oregon);
            Assert.True(ConstClass.UploadedBefore("O'Brien.txt", 100));
            // The size must match exactly: one byte more (101 instead of 100) finds nothing.
            Assert.False(ConstClass.UploadedBefore("O'Brien.txt", 101));
            new DB().ExecuteSQL("UPDATE uploads SET deleted = 'Y'");
            Assert.False(ConstClass.UploadedBefore("O'Brien.txt", 100));
        }

        // The uploader finishes its row by the identity ExecuteReturnIdentity gave it.
        [Fact]
        public void EachUploadFinishesTheRowItsIdentityNames()
        {
            TestEnv.Fresh();
            Assert.True(new AWSVault().CreateVault("v", Oregon));
            string dir = TestEnv.NewDir();
            foreach (string name in new[] { "a.txt", "b.txt" })
                using (AWSUploader uploader = new AWSUploader("v", "", TestEnv.MakeFile(Path.Combine(dir, name), 500), Oregon))
                    Assert.True(uploader.Upload());

            string archives = Path.Combine(Environment.GetEnvironmentVariable("AWS_STANDIN_DIR"), "us-west-2", "glacier", "v", "archives");
            DataRow[] rows = new DB().GetDataSet("SELECT job_id, file_name, response FROM uploads ORDER BY job_id").Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new[] { "a.txt", "b.txt" }, rows.Select(r => r["file_name"].ToString()));
            // Identities must rise with each insert, so the second upload's job_id is larger than
            // the first.
            Assert.True(Convert.ToInt64(rows[0]["job_id"]) < Convert.ToInt64(rows[1]["job_id"]));
            // The response column must hold the archive ID. Its ID.json is written with indented
            // Newtonsoft JSON, which puts a space after the colon as this match expects.
            foreach (DataRow row in rows)
                Assert.Contains("\"ArchiveDescription\": \"" + row["file_name"] + "\"", File.ReadAllText(Path.Combine(archives, row["response"] + ".json")));

            // A null argument is expected to store a row whose region reads back empty, not to
            // fail the insert.
            int id = new DB().ExecuteReturnIdentity("INSERT INTO uploads (file_name, region) VALUES (?, ?)", "c.txt", null);
            Assert.Equal("c.txt|", TestEnv.Rows("SELECT file_name, region FROM uploads WHERE job_id = " + id));
        }

        // The bare name is taken after either separator.
        [Fact]
        public void FileNamesAreBareForSlashAndBackslashPaths()
        {
            TestEnv.Fresh();
            Assert.Equal("a.txt", ConstClass.JustFileName(@"C:\backup\a.txt"));
            Assert.Equal("a.txt", ConstClass.JustFileName("/home/me/backup/a.txt"));
            string dir = TestEnv.NewDir();
            TestEnv.MakeFile(Path.Combine(dir, "a.txt"), 10);
            TestEnv.MakeFile(Path.Combine(dir, "b.txt"), 10);
            ConstClass.LogUpload("v", dir + "/a.txt", "x", Oregon);
            // The first path uses a slash and the second a backslash, and both must be logged by
            // the bare name alone.
            ConstClass.LogUpload("v", dir + "\\b.txt", "y", Oregon);
            Assert.Equal("a.txt,b.txt", TestEnv.Rows("SELECT file_name FROM uploads ORDER BY job_id"));
        }
    }
}
