/*
 * Tests the check made before each upload and the update check under controlled network
 * conditions. Both work by replacing WebRequest.DefaultWebProxy. Pointing it at a port where
 * nothing listens makes web requests fail as if offline, and pointing it at a local Python server
 * that serves a chosen appinfo.xml controls what the update check sees. Modal boxes opened by
 * Check for Update are answered by a form timer that finds them in Application.OpenForms.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace AWSGlacier.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Binding port 0 lets the OS pick a free loopback port, which is read and released; the
        /// port is free only at that moment.
        /// </summary>
        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The previous default proxy is restored in finally, even when call throws.
        /// </summary>
        static T ThroughProxy<T>(int port, Func<T> call)
        {
            IWebProxy saved = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                return call();
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
            }
        }

        static T Offline<T>(Func<T> call) => ThroughProxy(FreePort(), call);

        /// <summary>Runs call through a copy of the web stand-in that serves manifest as appinfo.xml.</summary>
        static T Serving<T>(string manifest, Func<T> call)
        {
            // A fresh folder per call keeps each server's appinfo.xml separate.
            string dir = Path.Combine(TestEnv.Root, "web-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(WebDir, "server.py"), Path.Combine(dir, "server.py"));
            File.WriteAllText(Path.Combine(dir, "appinfo.xml"), manifest);
            int port = FreePort();
            using (Process server = Process.Start(new ProcessStartInfo("python3", "server.py " + port) { WorkingDirectory = dir, UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 20 seconds until the server accepts a TCP connection.
                    TestEnv.PumpUntil(() =>
                    {
                        try { using (new TcpClient("127.0.0.1", port)) return true; }
                        catch (SocketException) { return false; }
                    }, 20);
                    return ThroughProxy(port, call);
                }
                finally
                {
                    // The server is killed and awaited even when the check throws.
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        /// <summary>
        /// The web files sit four levels above the test binaries' folder.
        /// </summary>
        static readonly string WebDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/web"));

        /// <summary>Clicks Help > Check for Update, answers the box it opens and gives that box's caption.</summary>
        static string CheckForUpdateAnswering(frmMain form, DialogResult answer)
        {
            string caption = null;
            // Ticks run on the UI thread while the box's modal loop pumps messages. Each tick
            // closes every open modal form by setting DialogResult and keeps the caption of the
            // last one seen.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                        if (box.Modal)
                        {
                            caption = box.Text;
                            box.DialogResult = answer;
                        }
                };
                timer.Start();
                TestEnv.Click(form, "checkForUpdateToolStripMenuItem_Click");
            }
            return caption;
        }

        // CheckIt, the check before every upload
        [Fact]
        public void CheckItRefusesOfflineThenUploadingThenMissingPaths()
        {
            TestEnv.Fresh();
            string file = TestEnv.MakeFile(Path.Combine(TestEnv.Root, "web-tests", "a.txt"), 10);
            string dir = Path.GetDirectoryName(file), missing = Path.Combine(dir, "none");

            Globals.Uploading = true;
            // Offline while uploading gives the connection message, so connectivity is checked
            // first.
            Assert.Equal("Internet connection required", Offline(() => ConstClass.CheckIt("file", missing)));
            // Online while uploading gives the uploading message before any path check.
            Assert.Equal("Uploading already in process", ConstClass.CheckIt("file", missing));
            Globals.Uploading = false;
            Assert.Equal("That file does not exist", ConstClass.CheckIt("file", missing));
            // The first argument picks whether the path is checked as a file or a directory.
            Assert.Equal("That directory does not exist", ConstClass.CheckIt("directory", missing));
            Assert.Equal("OK", ConstClass.CheckIt("file", file));
            Assert.Equal("OK", ConstClass.CheckIt("directory", dir));
        }

        [Fact]
        public void CheckForUpdateSaysLatestOrOffersTheServedNewerVersion()
        {
            TestEnv.Fresh();
            using (frmMain form = TestEnv.MainForm())
            {
                // Without a served manifest the box is captioned "Version update check."
                Assert.Equal("Version update check.", CheckForUpdateAnswering(form, DialogResult.OK));
                string newer = File.ReadAllText(Path.Combine(WebDir, "appinfo.xml")).Replace("1.0.0.0", "9.1.0.0");
                Assert.Equal("New version available.", Serving(newer, () => CheckForUpdateAnswering(form, DialogResult.No)));
                // Answering No leaves no installer in the download folder.
                Assert.False(File.Exists(ApplicationStorage.DownloadDir + "SetupBrideVel.msi"));

                // Yes: the installer can't be fetched here, so nothing is started and the program stays.
                Assert.Equal("New version available.", Serving(newer, () => CheckForUpdateAnswering(form, DialogResult.Yes)));
                // Waits up to 60 seconds for the single message logged by the failed fetch.
                TestEnv.PumpUntil(() => ConstClass.GetMessages().Count > 0, 60);
                Assert.Equal("Check for Update", ConstClass.GetMessages().Cast<Messages>().Single().Job);
                Assert.True(form.Visible);
            }

            // A manifest with the wrong root element gives null, and so does an offline check.
            Assert.Null(Serving("<?xml version=\"1.0\"?><other><version>9.1.0.0</version></other>", AppUpdater.CheckForUpdate));
            Assert.Null(Offline(AppUpdater.CheckForUpdate));
        }
    }
}
