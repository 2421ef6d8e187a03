/*
 * Shared test helpers that reach private fields, properties and handlers of the program's forms
 * through reflection, reset per-test state in Fresh, pump Windows Forms messages, and write files
 * with a repeatable byte pattern.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AWSGlacier.Tests
{
    /// <summary>
    /// Points the program's ApplicationData (XDG_CONFIG_HOME under Mono) at a temporary folder
    /// before ApplicationStorage is first touched. Fresh() gives each test the bundled empty
    /// database and an empty AWS stand-in folder. The folder is deleted when the run ends.
    /// </summary>
    static class TestEnv
    {
        /// <summary>
        /// A new GUID per run keeps parallel or earlier runs from sharing folders.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "awsglacier-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            // The current directory becomes the test assembly's folder so the relative database
            // name copied in Fresh resolves there.
            Environment.CurrentDirectory = Path.GetDirectoryName(new Uri(typeof(TestEnv).Assembly.CodeBase).LocalPath);
            // The whole root is deleted when the test AppDomain unloads.
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Directory.Delete(Root, true);
        }

        public static void Fresh()
        {
            // A new folder per test gives each test empty Glacier and SNS state.
            Environment.SetEnvironmentVariable("AWS_STANDIN_DIR", Path.Combine(Root, "aws-" + Guid.NewGuid().ToString("N")));
            ConstClass.CheckDirectories();
            // Overwriting the database file with the bundled one drops every row an earlier test
            // wrote.
            File.Copy("AWSGlacier-IXVIRO.sdf", ApplicationStorage.SqlCePath, true);
            ConstClass.SetConfigSettings("access", "secret", "No", "me@example.com");
            ConstClass.BindSettings();
            ConstClass.BindSchedule();
            // These statics survive between tests, so a schedule run or an upload or download flag
            // left set by one test is cleared here.
            Schedule.LastRun = null;
            Schedule.IsRunning = Globals.Uploading = Globals.Downloading = false;
        }

        public static frmMain MainForm()
        {
            frmMain form = new frmMain();
            // The timer is disabled so ticks cannot process the queue behind a test's back; tests
            // call its handler directly instead.
            Get<System.Windows.Forms.Timer>(form, "timer1").Enabled = false;
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object o, string name)
        {
            // A Type argument reaches static fields, read with a null target.
            Type t = o as Type ?? o.GetType();
            // GetField returns null for a wrong name, which fails here as a
            // NullReferenceException.
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o is Type ? null : o);
        }

        public static string Text(object o, string name)
        {
            object control = Get<object>(o, name);
            return (string)control.GetType().GetProperty("Text").GetValue(control);
        }

        public static object Call(object o, string method, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            try
            {
                return t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(o is Type ? null : o, args);
            }
            catch (TargetInvocationException x)
            {
                // Rethrowing the inner exception lets a test see the handler's own exception
                // rather than the reflection wrapper.
                throw x.InnerException;
            }
        }

        public static void Click(object form, string handler)
        {
            // Handlers take (sender, EventArgs) and are given a null sender.
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Selects the rows of a ListView whose first column is text (all with null).</summary>
        public static void Select(object form, string listView, string text)
        {
            ListView lv = Get<ListView>(form, listView);
            foreach (ListViewItem item in lv.Items)
                item.Selected = text == null || item.Text == text;
            Application.DoEvents();
        }

        public static void PumpUntil(Func<bool> done, int seconds = 120)
        {
            // Keeps processing messages every 10 ms until done returns true, throwing
            // TimeoutException after the given number of seconds.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The rows of a query, columns joined by "|" and rows by ",".</summary>
        public static string Rows(string sql)
        {
            return string.Join(",", new DB().GetDataSet(sql).Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        public static string NewDir()
        {
            // Only builds a unique path under Root; nothing is created.
            return Path.Combine(Root, Guid.NewGuid().ToString("N"));
        }

        public static string MakeFile(string path, long size, byte seed = 7)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // One 1 MiB block holds byte (i * 31 + seed), so seed 7 starts 7, 38, 69; the same
            // size and seed always give the same content.
            byte[] block = new byte[1 << 20];
            for (int i = 0; i < block.Length; i++)
                block[i] = (byte)(i * 31 + seed);
            using (FileStream f = File.Create(path))
            {
                // The last write is cut to what is left: 3000 bytes is one partial write, while
                // 2621440 is two full blocks and then 524288 bytes.
                for (long left = size; left > 0; left -= block.Length)
                    f.Write(block, 0, (int)Math.Min(left, block.Length));
            }
            return path;
        }
    }
}
