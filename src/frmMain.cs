/*
 * Drives the main window of a Glacier backup tool: creating and deleting vaults, uploading a file
 * or a whole directory, requesting archives and vault inventories, processing queued retrieval
 * jobs, and showing the local database tables that record all of these. Each tab's list view is
 * filled by a Refresh method. Selecting a row copies that row's cells into one of the shared state
 * fields, and the toolbar and context-menu handlers then read that field. Uploads and archive
 * downloads run on worker threads that share _locker and reach controls only through Invoke, while
 * the UI thread either returns or spins Application.DoEvents until the worker stops. timer1 ticks
 * once a second: it starts the scheduled directory backup at its set time and, every 21,600 ticks,
 * processes unprocessed request_queue rows. Globals.Downloading and Schedule.IsRunning are the
 * flags timer1 checks so that these paths do not start on top of each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Reflection;
using Amazon;
using Amazon.Glacier;
using Newtonsoft.Json;
namespace AWSGlacier
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Set true by the directory Browse button and false by the file Browse button;
        /// toolStripUpload_Click uses it to decide whether to read tbDirectory or tbFileName. It
        /// starts false, so a single-file upload is assumed until a directory is chosen.
        /// </summary>
        bool _dirUpload;
        /// <summary>
        /// The archive row picked on Upload History or on the Inventory tab; its ID, vault, region,
        /// file name, flags, job ID and MPU upload ID feed the request, delete, add and re-upload
        /// handlers. A null ArchiveID means no row is selected, and the list refreshes and tab
        /// switches reset it to null.
        /// </summary>
        ArchiveToRequest _archiveToRequest;
        /// <summary>
        /// The vault row picked on Vault Details; a null VaultName means nothing is selected, and
        /// both delete handlers and the inventory request check for that first.
        /// </summary>
        VaultDetails _vaultDetails;
        /// <summary>
        /// The request-queue job to process, filled either by row selection or by timer1 from
        /// request_queue rows; a null Processed means no row is currently selected.
        /// </summary>
        QueueDetails _queueDetails;
        /// <summary>
        /// Vault, region and path for the next upload. They are written on the UI thread before an
        /// uploader thread starts, and UploadFile and UploadFile_MPU read them on that thread.
        /// </summary>
        UploadDetails _uploadDetails;

        //this locks the async calls from  each other
        private static readonly object _locker = new object();

        /// <summary>
        /// Builds the form behind a splash screen, sets up list columns, and loads every tab from
        /// AWS and the local database before the window appears.
        /// </summary>
        public frmMain()
        {
            frmSplash splash = new frmSplash();
            splash.Show();
            // Pumps messages once so the splash actually paints before the blocking AWS and
            // database calls that follow.
            Application.DoEvents();

            InitializeComponent();

            // Must run before the Refresh calls, because they add sub-items by column position and
            // the selection handlers read those cells by index.
            InitializeListView();

            // If any of the four refreshes throws, the ones after it are skipped, the error goes
            // to the user message list and the Messages tab (index 4) is shown; the finally block
            // still loads the schedule label and the message list, so that error is visible at
            // start.
            try
            {
                RefreshUploadHistory();
                RefreshVaultDetails();
                RefreshVaultDetails_req();
                RefreshRequestQueue();
            }
            catch (Exception x)
            {
                ConstClass.AddToUserErrorList("Start", x.Message);
                tabControl1.SelectedIndex = 4;
            }
            finally
            {
                RefreshSchedule();
                RefreshMessages();
            }

            // Clears designer placeholder text, so the status labels start empty.
            lblVaultStatus.Text = "";
            lblUploadStatus.Text = "";
            toolStriplblUploadPerc.Text = "";

            Globals.AboutUs = true;
            splash.Close();
        }

        #region Custom Delegates
        /// <summary>
        /// Delegate used to marshal a download percentage, passed as a double, back onto the UI
        /// thread.
        /// </summary>
        private delegate void SetDownloadProgressCallback(Double Percentage);
        private void downloader_ProgressUpdate(Double e)
        {
            Safe_ProgressUpdate(e);
        }
        /// <summary>
        /// The downloader raises this from its own thread. There, InvokeRequired is true and the
        /// call is re-sent through downloader_ProgressUpdate, which lands back here on the UI
        /// thread with InvokeRequired false. For example, 42.6 shows "43%" on the label, but the
        /// cast truncates the bar to 42. progressBar_tab4 keeps the default 0–100 range, so a value
        /// outside it makes the Value setter throw.
        /// </summary>
        private void Safe_ProgressUpdate(Double e)
        {
            if (toolStrip7.InvokeRequired)
            {
                SetDownloadProgressCallback cb = new SetDownloadProgressCallback(downloader_ProgressUpdate);
                this.Invoke(cb, new object[] { e });
            }
            else
            {
                lblQueueMessage.Text = Math.Round(e).ToString() + "%";
                progressBar_tab4.Value = (int)e;
            }
        }

        #endregion

        #region Hourglass Procs
        /// <summary>
        /// Sets the wait cursor, then pumps messages so the cursor change shows before the blocking
        /// work that follows.
        /// </summary>
        private void HGON()
        {
            //turn on hour glass cursor
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
        }
        /// <summary>
        /// Restores the normal cursor; pairs with HGON around synchronous refreshes and AWS calls.
        /// </summary>
        private void HGOFF()
        {
            //turn off hour glass cursor
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
        }
        #endregion

        #region Custom Delegates
        /// <summary>
        /// Delegate for marshalling an integer upload percentage onto the UI thread.
        /// </summary>
        private delegate void SetProgressCallback(int e);
        private void uploader_ProgressUpdate(int e)
        {
            Safe_ProgressUpdate(e);
        }
        /// <summary>
        /// Same marshalling pattern as the download version: off the UI thread it invokes itself,
        /// and on the UI thread it updates the percent label and bar and resets the status colour
        /// to blue. toolStripProgressBar1 is set to a 0–100 range by the upload methods.
        /// </summary>
        private void Safe_ProgressUpdate(int e)
        {
            if (toolStrip4.InvokeRequired)
            {
                SetProgressCallback cb = new SetProgressCallback(Safe_ProgressUpdate);

                this.Invoke(cb, new object[] { e });
            }
            else
            {
                toolStriplblUploadPerc.Text = e.ToString() + "%";
                toolStripProgressBar1.Value = e;

                lblUploadStatus.ForeColor = Color.Blue;
            }
        }
        #endregion

        #region Custom Delegates MPU
        /// <summary>
        /// Multipart progress carries the part counter and file name, so the status line can say
        /// which part is in flight.
        /// </summary>
        private delegate void SetProgressCallbackMPU(int e, int totalParts, int seq, string fileName);
        private void uploader_ProgressUpdateMPU(int e, int totalParts, int seq, string fileName)
        {
            Safe_ProgressUpdateMPU(e, totalParts, seq, fileName);
        }
        /// <summary>
        /// seq is zero-based and shown one-based: seq 0 with totalParts 5 prints "file.zip MPU:
        /// Uploading part 1 of 5". The percentage goes to the same label and bar as single-part
        /// uploads.
        /// </summary>
        private void Safe_ProgressUpdateMPU(int e, int totalParts, int seq, string fileName)
        {
            if (toolStrip4.InvokeRequired)
            {
                SetProgressCallbackMPU cb = new SetProgressCallbackMPU(Safe_ProgressUpdateMPU);
                this.Invoke(cb, new object[] { e, totalParts, seq, fileName });
            }
            else
            {
                toolStriplblUploadPerc.Text = e.ToString() + "%";
                toolStripProgressBar1.Value = e;
                lblUploadStatus.ForeColor = Color.Blue;
                lblUploadStatus.Text = fileName + " MPU: Uploading part " + (seq + 1) + " of " + totalParts;
            }
        }
        #endregion

        //doubles single quotes so a value can sit inside an SQL string literal
        private static string SqlEscape(string value)
        {
            // Example: "it's" becomes "it''s". A null input stays null, and when it is
            // concatenated between quotes it yields '' in the SQL, an empty string literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Validates the typed vault name, creates the vault in the region chosen in cboRegion,
        /// then points the upload toolbar at that region and reloads its vault list so the new
        /// vault can be picked straight away.
        /// </summary>
        private void btnCreateVault_Click(object sender, EventArgs e)
        {
            string name = tbVaultName.Text;
            string region = cboRegion.Text;
            string result = "";
            // The name must pass ConstClass.IsValidVaultName and be 1 to 255 characters long. A
            // 256-character or empty name is rejected here, before any AWS call.
            if (!(ConstClass.IsValidVaultName(name)) || name.Length > 255 || name.Length < 1)
            {
                MessageBox.Show("Please enter a valid vault name of 255 characters or less and consisting of a-z, A-Z, 0-9, \".\", \"-\", and \"_\".", "Bad Vault Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            

            AWSVault awsVault = new AWSVault();

            // Only a true/false comes back, so the label can show just "Success" or "Failure";
            // details, if any, come from AWSVault.
            bool success = awsVault.CreateVault(name, region);

            result = success ? "Success" : "Failure";

            lblVaultStatus.Text = result;
            RefreshVaultDetails();
            toolStripCboRegion.SelectedItem = region;
            LoadVaultsForRegion(region);
        }

        /// <summary>
        /// Runs on a worker thread with the file path as its argument and uploads in one request.
        /// It takes vault and region from _uploadDetails. The whole upload and the UI reset happen
        /// inside _locker, so this never overlaps another upload or an archive download in
        /// Process_ArchiveRetrieval. Every control change after the upload goes through Invoke.
        /// Invoke blocks until the UI thread runs the action, so the UI thread must be pumping
        /// messages: either the caller has returned, or it is waiting in a DoEvents loop.
        /// </summary>
        private void UploadFile(object parameter)
        {
            //starting upload in 3... 2... 1...
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = 100;

            // Raised here on the worker thread and cleared through Invoke at the very end, so it
            // stays true from before the lock is taken until the history has been reloaded.
            Globals.Uploading = true;

            string path = (string)parameter;

            lock (_locker)
            {
                // The using block disposes the uploader before the buttons are re-enabled and the
                // history reloads.
                using (AWSUploader uploader = new AWSUploader(_uploadDetails.Vault, "", path, _uploadDetails.Region))
                {
                    uploader.RaiseUpdate += new ProgressUpdate(this.uploader_ProgressUpdate);
                    // Progress arrives through uploader_ProgressUpdate while this call blocks the
                    // worker thread.
                    bool successful = uploader.Upload();

                    if (successful)
                    {
                        this.Invoke(new System.Action(() =>
                        {
                            lblUploadStatus.Text = "Success";
                        }));
                    }
                    else
                    {
                        //bad stuff happened
                        this.Invoke(new System.Action(() =>
                        {
                            lblUploadStatus.Text = "Failure - Review message tab";
                        }));

                        this.Invoke(new System.Action(() =>
                        {
                            toolStripProgressBar1.Value = 0;
                        }));
                        this.Invoke(new System.Action(() =>
                        {
                            RefreshMessages();
                        }));
                    }
                }

                // Runs for both outcomes: re-enables both upload buttons, switches to Upload
                // History (tab index 1) and reloads it, so the new or failed row is shown.
                this.Invoke(new System.Action(() =>
                {
                    toolStripBtnUpload.Enabled = true;
                }));
                this.Invoke(new System.Action(() =>
                {
                    btnReUpload_tab2.Enabled = true;
                }));
                this.Invoke(new System.Action(() =>
                {
                    tabControl1.SelectedIndex = 1;
                }));
                //reload upload history
                this.Invoke(new System.Action(() =>
                {
                    RefreshUploadHistory();
                }));

                // Cleared last, after the history reload has run on the UI thread.
                this.Invoke(new System.Action(() =>
                {
                    Globals.Uploading = false;
                }));
            }
        }

        /// <summary>
        /// Multipart counterpart of UploadFile, used for files of 100 MiB or more. It follows the
        /// same lock, Invoke and reset pattern, but uses AWSUploaderMPU, whose progress callback
        /// also writes the per-part status line.
        /// </summary>
        private void UploadFile_MPU(object parameter)
        {
            //starting upload in 3... 2... 1...
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = 100;

            Globals.Uploading = true;

            string path = (string)parameter;

            lock (_locker)
            {
                // Vault and region come from _uploadDetails, exactly as in UploadFile.
                using (AWSUploaderMPU uploader = new AWSUploaderMPU(_uploadDetails.Vault, path, _uploadDetails.Region))
                {
                    uploader.RaiseUpdate += new ProgressUpdateMPU(this.uploader_ProgressUpdateMPU);
                    bool successful = uploader.Upload();
                    if (successful)
                    {
                        this.Invoke(new System.Action(() =>
                        {
                            lblUploadStatus.Text = "Success";
                        }));
                    }
                    else
                    {
                        //bad stuff happened
                        this.Invoke(new System.Action(() =>
                        {
                            lblUploadStatus.Text = "Failure";
                        }));
                        this.Invoke(new System.Action(() =>
                        {
                            toolStripProgressBar1.Value = 0;
                        }));
                        this.Invoke(new System.Action(() =>
                        {
                            RefreshMessages();
                        }));

                    }
                }
                this.Invoke(new System.Action(() =>
                {
                    toolStripBtnUpload.Enabled = true;
                }));

                this.Invoke(new System.Action(() =>
                {
                    tabControl1.SelectedIndex = 1;
                }));

                this.Invoke(new System.Action(() =>
                {
                    RefreshUploadHistory();
                }));
                this.Invoke(new System.Action(() =>
                {
                    Globals.Uploading = false;
                }));
            }
        }

        /// <summary>
        /// Resumes a multipart upload that failed earlier. Unlike the other two upload methods, it
        /// takes vault and region from _archiveToRequest, the Upload History row that was selected,
        /// not from _uploadDetails.
        /// </summary>
        private void UploadFile_MPU_Continue(object parameter)
        {
            //starting upload in 3... 2... 1...
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Maximum = 100;

            Globals.Uploading = true;
            //MPU file name
            string path = (string)parameter;

            lock (_locker)
            {
                // The parameter is the rebuilt local path of the original file, made by
                // btnReUpload_tab2_Click from the stored folder and the row's file name.
                using (AWSUploaderMPU uploader = new AWSUploaderMPU(_archiveToRequest.Vault, path, _archiveToRequest.Region))
                {
                    uploader.RaiseUpdate += new ProgressUpdateMPU(this.uploader_ProgressUpdateMPU);
                    //parts already uploaded for this upload
                    List<string> parts = ConstClass.GetParts_MPU(_archiveToRequest.UploadID_MPU);

                    // Passes the MPU upload ID and the parts already recorded for it, so
                    // UploadContinue can work from that list, along with the row's job ID.
                    bool successful = uploader.UploadContinue(_archiveToRequest.UploadID_MPU, parts, _archiveToRequest.JobID);
                    if (successful)
                    {
                        this.Invoke(new System.Action(() =>
                        {
                            lblUploadStatus.Text = "Success";
                        }));
                    }
                    else
                    {
                        //bad stuff happened
                        this.Invoke(new System.Action(() =>
                        {
                            lblUploadStatus.Text = "Failure";
                        }));
                        this.Invoke(new System.Action(() =>
                        {
                            toolStripProgressBar1.Value = 0;
                        }));
                        this.Invoke(new System.Action(() =>
                        {
                            RefreshMessages();
                        }));

                    }
                }
                // Re-enables both upload buttons, which btnReUpload_tab2_Click disabled before
                // starting this thread.
                this.Invoke(new System.Action(() =>
                {
                    btnReUpload_tab2.Enabled = true;
                }));

                this.Invoke(new System.Action(() =>
                {
                    toolStripBtnUpload.Enabled = true;
                }));

                this.Invoke(new System.Action(() =>
                {
                    tabControl1.SelectedIndex = 1;
                }));

                this.Invoke(new System.Action(() =>
                {
                    RefreshUploadHistory();
                }));
                this.Invoke(new System.Action(() =>
                {
                    Globals.Uploading = false;
                }));
            }
        }


        /// <summary>
        /// Deletes the vault selected on Vault Details after a Yes/No confirmation; with no
        /// selection it warns both on the tab label and in a message box.
        /// </summary>
        private void btnDeleteVault_Click(object sender, EventArgs e)
        {
            if (_vaultDetails.VaultName == null)
            {
                lblMessage_tab1.ForeColor = Color.DarkRed;
                lblMessage_tab1.Text = "You must select a Vault to delete";
                MessageBox.Show("You must select a Vault below to delete", "Select a Vault", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            DialogResult result = MessageBox.Show("You sure you want to delete this vault?", "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                //lets go!!!
                DeleteVault();
            }

        }

        /// <summary>
        /// Asks AWS to delete the selected vault. On success it reloads the upload vault list for
        /// that region, the queue, the messages and Vault Details (which also clears the
        /// selection), and reports on both status labels. On failure only the messages are
        /// reloaded, so the error can be read there.
        /// </summary>
        private void DeleteVault()
        {
            // Also skips the AWS call when the selected name is an empty string.
            if (_vaultDetails.VaultName.Length < 1)
            {
                return;
            }
            AWSVault awsVault = new AWSVault();

            bool success = awsVault.DeleteVault(_vaultDetails.VaultName, _vaultDetails.Region);

            if (success)
            {
                toolStripCboRegion.SelectedItem = _vaultDetails.Region;
                LoadVaultsForRegion(_vaultDetails.Region);
                lblVaultStatus.Text = success.ToString();
                lblVaultStatus.Text = "Success";
                lblVaultStatus.ForeColor = Color.Green;
                RefreshRequestQueue();
                RefreshMessages();
                RefreshVaultDetails();
                lblMessage_tab1.ForeColor = Color.Blue;
                lblMessage_tab1.Text = "Delete request successfully submitted";
            }
            else
            {
                lblVaultStatus.Text = success.ToString();
                lblVaultStatus.Text = "Failure";
                lblVaultStatus.ForeColor = Color.Red;
                RefreshMessages();
                lblMessage_tab1.ForeColor = Color.Red;
                lblMessage_tab1.Text = "Delete Failed.  Check message tab for details";
            }
        }

        /// <summary>
        /// Creates the columns of all five list views. The order of the Add calls fixes the column
        /// indexes that the Refresh methods fill by position and the selection handlers read as
        /// SubItems[n]. Columns given width 0 hold data the user does not see but handlers need.
        /// </summary>
        public void InitializeListView()
        {
            lvVaultDetails.View = View.Details;
            ColumnHeader col = new ColumnHeader();
            col.Text = "Vault";
            lvVaultDetails.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Creation Date";
            lvVaultDetails.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Archives";
            lvVaultDetails.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Size/Bytes";
            lvVaultDetails.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Last Inventory";
            lvVaultDetails.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Region";
            lvVaultDetails.Columns.Add(col);


            lvVaultDetails.Columns[0].Width = 100;
            lvVaultDetails.Columns[1].Width = 150;
            lvVaultDetails.Columns[2].Width = 80;
            lvVaultDetails.Columns[3].Width = 205;
            lvVaultDetails.Columns[4].Width = 200;
            lvVaultDetails.Columns[5].Width = 100;

            //Upload History tab
            lvUploadHistory.View = View.Details;
            col = new ColumnHeader();
            col.Text = "File Name";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Creation Date";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Vault";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Size/Bytes";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Region";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Archive ID";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Deleted";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Success";
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            // Hidden job ID column; lvUploadHistory_SelectedIndexChanged parses it as an int, so
            // it must hold an integer.
            col.Text = "";//Job ID
            lvUploadHistory.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "";//UploadID_MPU
            lvUploadHistory.Columns.Add(col);

            lvUploadHistory.Columns[0].Width = 175;
            lvUploadHistory.Columns[1].Width = 175;
            lvUploadHistory.Columns[2].Width = 125;
            lvUploadHistory.Columns[3].Width = 125;
            lvUploadHistory.Columns[4].Width = 100;
            lvUploadHistory.Columns[5].Width = 200;
            lvUploadHistory.Columns[6].Width = 25;
            lvUploadHistory.Columns[7].Width = 25;
            //hide both of these
            lvUploadHistory.Columns[8].Width = 0;
            lvUploadHistory.Columns[9].Width = 0;

            //Vault Archives tab
            lvVaultDetails_req.View = View.Details;
            col = new ColumnHeader();
            col.Text = "Description (file)";
            lvVaultDetails_req.Columns.Add(col);

            col = new ColumnHeader();
            col.Text = "Vault";
            lvVaultDetails_req.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Region";
            lvVaultDetails_req.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Creation Date";
            lvVaultDetails_req.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Size";
            lvVaultDetails_req.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Reqested";
            lvVaultDetails_req.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Archive ID";
            lvVaultDetails_req.Columns.Add(col);


            lvVaultDetails_req.Columns[0].Width = 150;
            lvVaultDetails_req.Columns[1].Width = 100;
            lvVaultDetails_req.Columns[2].Width = 100;
            lvVaultDetails_req.Columns[3].Width = 150;
            lvVaultDetails_req.Columns[4].Width = 100;
            lvVaultDetails_req.Columns[5].Width = 75;
            lvVaultDetails_req.Columns[6].Width = 250;

            //Request Queue tab
            lvRequestQueue.View = View.Details;
            col = new ColumnHeader();
            col.Text = "Request Type";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Vault";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Region";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Creation Date";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Comment";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Processed";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Job ID";
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            // Columns 7 to 9 hold archive ID, file name and size for archive-retrieval jobs; the
            // selection handler parses column 9 as Int64.
            col.Text = "";//Archive ID
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "";//file
            lvRequestQueue.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "";//size
            lvRequestQueue.Columns.Add(col);



            lvRequestQueue.Columns[0].Width = 100;
            lvRequestQueue.Columns[1].Width = 100;
            lvRequestQueue.Columns[2].Width = 100;
            lvRequestQueue.Columns[3].Width = 150;
            lvRequestQueue.Columns[4].Width = 200;
            lvRequestQueue.Columns[5].Width = 75;
            lvRequestQueue.Columns[6].Width = 150;
            lvRequestQueue.Columns[7].Width = 0;
            lvRequestQueue.Columns[8].Width = 0;
            lvRequestQueue.Columns[9].Width = 0;

            lvMessages.View = View.Details;
            col = new ColumnHeader();
            col.Text = "Creation Date";
            lvMessages.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Job";
            lvMessages.Columns.Add(col);
            col = new ColumnHeader();
            col.Text = "Details [double click to see full message]";
            lvMessages.Columns.Add(col);

            lvMessages.Columns[0].Width = 125;
            lvMessages.Columns[1].Width = 150;
            lvMessages.Columns[2].Width = 600;


            // Five display names for regions; index 2, "US West (Northern California)", is the
            // default in both combos.
            cboRegion.Items.Add("US East (Northern Virginia)");
            cboRegion.Items.Add("US West (Oregon)");
            cboRegion.Items.Add("US West (Northern California)");
            cboRegion.Items.Add("EU (Ireland)");
            cboRegion.Items.Add("Asia Pacific (Tokyo)");
            cboRegion.SelectedIndex = 2;

            toolStripCboRegion.Items.Add("US East (Northern Virginia)");
            toolStripCboRegion.Items.Add("US West (Oregon)");
            toolStripCboRegion.Items.Add("US West (Northern California)");
            toolStripCboRegion.Items.Add("EU (Ireland)");
            toolStripCboRegion.Items.Add("Asia Pacific (Tokyo)");

            // Changing the selection changes the combo's text, which raises TextChanged and loads
            // that region's vaults into cboVault_upload.
            toolStripCboRegion.SelectedIndex = 2;

        }

        /// <summary>
        /// Ends the whole application, not just this form.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the chosen vault's name, short region code and archive count into _vaultDetails.
        /// Deselecting fires this with zero selected items; then nothing changes, and the previous
        /// values remain until a refresh or tab switch clears VaultName.
        /// </summary>
        private void lvVaultDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvVaultDetails.SelectedItems.Count > 0)
            {
                _vaultDetails.VaultName = lvVaultDetails.SelectedItems[0].SubItems[0].Text;
                // The Region column holds whatever string AWSVault returned, and DecodeShortRegion
                // turns it into the form the AWS calls are given.
                _vaultDetails.Region = ConstClass.DecodeShortRegion(lvVaultDetails.SelectedItems[0].SubItems[5].Text);
                //how many archives part of the vault
                _vaultDetails.NumberOfArchives = Convert.ToInt32(lvVaultDetails.SelectedItems[0].SubItems[2].Text);

            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            RefreshVaultDetails();
        }

        /// <summary>
        /// Rebuilds Vault Details from AWSVault.GetVaultsList, one row per vault with its date,
        /// archive count, size and region, under the wait cursor.
        /// </summary>
        private void RefreshVaultDetails()
        {
            HGON();
            VaultDetails vaultDetails = new VaultDetails();
            ArrayList vaultsList = new ArrayList();
            //create new instance of AWSVault
            AWSVault awsVault = new AWSVault();

            lvVaultDetails.Items.Clear();

            vaultsList = awsVault.GetVaultsList();

            if (vaultsList.Count != 0)
            {
                for (int i = 0; i < vaultsList.Count; i++)
                {
                    vaultDetails = (VaultDetails)vaultsList[i];
                    // 1048576 bytes is 1 MiB; for example 5242880 bytes gives 5.00, shown as
                    // "5242880 [5.00MB]".
                    decimal sizeInMB = Math.Round((decimal)vaultDetails.sizeInBytes / 1048576, 2);

                    //create listview item
                    ListViewItem item = new ListViewItem(vaultDetails.VaultName);
                    item.SubItems.Add(vaultDetails.CreationDate.ToString());
                    item.SubItems.Add(vaultDetails.NumberOfArchives.ToString());
                    item.SubItems.Add(vaultDetails.sizeInBytes.ToString() + " [" + sizeInMB + "MB]");
                    item.SubItems.Add(vaultDetails.LastInventoryDate.ToString());
                    item.SubItems.Add(vaultDetails.Region.ToString());
                    lvVaultDetails.Items.Add(item);


                }
            }
            vaultsList.Clear();

            // The rebuilt list has no selected row, so the stored selection is dropped; a delete
            // or inventory request then needs a fresh click.
            _vaultDetails.VaultName = null;
            HGOFF();
        }

        /// <summary>
        /// Fills the Inventory Request Response tab from the vault_inventory records returned by
        /// ConstClass.GetVaultDetails_req, one row per archive.
        /// </summary>
        private void RefreshVaultDetails_req()
        {
            VaultDetails_req vaultDetails_req = new VaultDetails_req();
            ArrayList vaultsDetails_reqList = new ArrayList();

            lvVaultDetails_req.Items.Clear();

            vaultsDetails_reqList = ConstClass.GetVaultDetails_req();

            if (vaultsDetails_reqList.Count != 0)
            {
                for (int i = 0; i < vaultsDetails_reqList.Count; i++)
                {
                    vaultDetails_req = (VaultDetails_req)vaultsDetails_reqList[i];
                    decimal sizeInMB = Math.Round((decimal)vaultDetails_req.SizeInBytes / 1048576, 2);

                    //create listview item
                    ListViewItem item = new ListViewItem(vaultDetails_req.ArchiveDescription);
                    item.SubItems.Add(vaultDetails_req.Vault.ToString());
                    // Regions are stored short and shown long; the context-menu request decodes
                    // this column back to the short form.
                    item.SubItems.Add(ConstClass.DecodeLongRegion(vaultDetails_req.Region.ToString()));
                    item.SubItems.Add(vaultDetails_req.CreationDate.ToString());
                    item.SubItems.Add(vaultDetails_req.SizeInBytes.ToString() + " [" + sizeInMB + "MB]");
                    item.SubItems.Add(vaultDetails_req.Processed.ToString());
                    item.SubItems.Add(vaultDetails_req.ArchiveID.ToString());
                    lvVaultDetails_req.Items.Add(item);
                }
                // The right-click menu is enabled only when there are rows for it to act on.
                contextMenuStrip1.Enabled = true;
            }
            else
            {
                contextMenuStrip1.Enabled = false;
            }

            // Drops any stored archive selection, since the list was rebuilt with nothing
            // selected.
            _archiveToRequest.ArchiveID = null;
            vaultsDetails_reqList.Clear();
        }

        /// <summary>
        /// Called when a Tools child form closes; reloads every list except Vault Details, plus the
        /// schedule label and messages, since the child form may have changed any of them.
        /// </summary>
        private void UtilityCleanupCall()
        {
            RefreshRequestQueue();
            RefreshUploadHistory();
            RefreshVaultDetails_req();
            RefreshSchedule();
            RefreshMessages();
        }

        /// <summary>
        /// Rebuilds the Request Queue tab from ConstClass.GetRequestQueue, including the hidden
        /// archive ID, file and size columns.
        /// </summary>
        private void RefreshRequestQueue()
        {
            QueueDetails queueDetails = new QueueDetails();
            ArrayList queueList = new ArrayList();

            lvRequestQueue.Items.Clear();

            queueList = ConstClass.GetRequestQueue();

            if (queueList.Count != 0)
            {
                for (int i = 0; i < queueList.Count; i++)
                {
                    queueDetails = (QueueDetails)queueList[i];

                    //create listview item
                    ListViewItem item = new ListViewItem(queueDetails.Type);
                    item.SubItems.Add(queueDetails.Vault.ToString());
                    item.SubItems.Add(queueDetails.Region.ToString());
                    item.SubItems.Add(queueDetails.CreationDate.ToString());
                    item.SubItems.Add(queueDetails.Attribute1.ToString());
                    item.SubItems.Add(queueDetails.Processed.ToString());
                    item.SubItems.Add(queueDetails.JobID.ToString());
                    item.SubItems.Add(queueDetails.ArchiveID.ToString());
                    item.SubItems.Add(queueDetails.File.ToString());
                    item.SubItems.Add(queueDetails.SizeInBytes.ToString());

                    lvRequestQueue.Items.Add(item);

                }//end for loop
            }
            queueList.Clear();

            // Forces a fresh row selection before Process Selected Job will act.
            _queueDetails.Processed = null;

            //iterate through list and highlight rows
            foreach (ListViewItem rowSelected in lvRequestQueue.Items)
            {
                //get the processed
                string status = rowSelected.SubItems[5].Text;
                // Rows whose Processed column reads "N" are shaded PowderBlue, so pending jobs
                // stand out.
                if (status == "N")
                {
                    rowSelected.BackColor = (Color.PowderBlue);
                }
            }
        }

        /// <summary>
        /// Rebuilds Upload History from ConstClass.GetUploadHistory and colours each row by its
        /// flags. The Request and Delete buttons are enabled only when there are rows.
        /// </summary>
        private void RefreshUploadHistory()
        {
            UploadHistory uploadHistory = new UploadHistory();
            ArrayList uploadHistoryList = new ArrayList();

            lvUploadHistory.Items.Clear();

            uploadHistoryList = ConstClass.GetUploadHistory();

            if (uploadHistoryList.Count != 0)
            {
                for (int i = 0; i < uploadHistoryList.Count; i++)
                {
                    uploadHistory = (UploadHistory)uploadHistoryList[i];
                    decimal sizeInMB = Math.Round((decimal)uploadHistory.sizeInBytes / 1048576, 2);

                    //create listview item
                    ListViewItem item = new ListViewItem(uploadHistory.fileName);
                    item.SubItems.Add(uploadHistory.CreationDate.ToString());
                    item.SubItems.Add(uploadHistory.VaultName.ToString());
                    item.SubItems.Add(uploadHistory.sizeInBytes.ToString() + " [" + sizeInMB + "MB]");
                    item.SubItems.Add(uploadHistory.region.ToString());
                    item.SubItems.Add(uploadHistory.archiveID.ToString());
                    item.SubItems.Add(uploadHistory.deleted.ToString());
                    item.SubItems.Add(uploadHistory.success.ToString());
                    item.SubItems.Add(uploadHistory.jobID.ToString());
                    item.SubItems.Add(uploadHistory.UploadID_MPU.ToString());
                    lvUploadHistory.Items.Add(item);

                }
                btnRequestArchive_tab2.Enabled = true;
                btnDeleteArchive_tab2.Enabled = true;
            }
            else
            {
                btnRequestArchive_tab2.Enabled = false;
                btnDeleteArchive_tab2.Enabled = false;
            }
            uploadHistoryList.Clear();

            //cleanup color
            foreach (ListViewItem rowSelected in lvUploadHistory.Items)
            {
                string deleted = rowSelected.SubItems[6].Text;
                string success = rowSelected.SubItems[7].Text;

                // Colour precedence: a row flagged deleted is grey with strikeout; otherwise
                // success "Y" is black and anything else red.
                if (deleted == "Y")
                {
                    rowSelected.ForeColor = Color.DarkGray;
                    rowSelected.Font = new Font(this.Font, FontStyle.Strikeout);
                }
                else if (success == "Y")
                {
                    rowSelected.ForeColor = Color.Black;
                }
                else
                {
                    rowSelected.ForeColor = Color.Red;
                }
                // Checked after the other rules, so a row whose Archive ID column reads "Running"
                // is shown blue whatever its other flags say.
                if (rowSelected.SubItems[5].Text == "Running")
                {
                    rowSelected.ForeColor = Color.Blue;
                }
            }

            // Clears the selection state and disables re-upload until a failed row is picked
            // again.
            _archiveToRequest.ArchiveID = null;
            btnReUpload_tab2.Enabled = false;
        }




        private void lblVaultStatus_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Allowed characters for a valut are a–z, A–Z, 0–9, '_', '-', and '.'", "Allowed characters for a vault",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Starts an upload of the chosen file or directory into the vault picked on the upload
        /// toolbar.
        /// </summary>
        private void toolStripUpload_Click(object sender, EventArgs e)
        {
            #region Validation

            String resultMessage;
            // Both branches fill _uploadDetails from the region and vault combos and validate the
            // path with ConstClass.CheckIt. Any result other than "OK" is shown as a warning and
            // nothing is uploaded.
            if (_dirUpload)
            {
                _uploadDetails.Region = toolStripCboRegion.Text;
                _uploadDetails.FilePath = tbDirectory.Text.Trim();
                _uploadDetails.Vault = cboVault_upload.Text.Trim();
                resultMessage = ConstClass.CheckIt("directory", _uploadDetails.FilePath);
                if (resultMessage != "OK")
                {
                    MessageBox.Show(resultMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                _uploadDetails.Region = toolStripCboRegion.Text;
                _uploadDetails.FilePath = tbFileName.Text.Trim();
                _uploadDetails.Vault = cboVault_upload.Text.Trim();
                resultMessage = ConstClass.CheckIt("file", _uploadDetails.FilePath);
                if (resultMessage != "OK")
                {
                    MessageBox.Show(resultMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            #endregion


            // These buttons stay disabled until the upload thread, or ProcessDirFiles, re-enables
            // them.
            toolStripBtnUpload.Enabled = false;
            btnReUpload_tab2.Enabled = false;
            lblUploadStatus.Text = "Preparing Upload....";


            //single file
            if (!_dirUpload)
            {
                string path = tbFileName.Text;
                decimal MB = 0;
                long size = 0;
                FileInfo fileInfo = new FileInfo(path);
                size = fileInfo.Length;
                MB = Math.Round((decimal)size / 1048576, 2);

                string fileName = ConstClass.JustFileName(path);

                //upload just new files
                if (cbNewFilesOnly.Checked)
                {
                    //check to see if this file was uploaded before
                    if (ConstClass.UploadedBefore(fileName, size))
                    {
                        lblUploadStatus.Text = fileName + " uploaded before";
                        toolStripBtnUpload.Enabled = true;
                        return;
                    }
                }

                // 104857600 is 100 × 1048576, i.e. 100 MiB. A 99 MiB file takes the single-request
                // UploadFile; a file of exactly 100 MiB or more takes UploadFile_MPU. In both
                // cases this handler returns at once while the thread keeps running.
                if (size < 104857600) //size < 100MB, multipart must be larger
                {
                    lblUploadStatus.Text = "Uploading " + ConstClass.JustFileName(path) + " [" + MB + " MB]";
                    Thread uploaderThread = new Thread(new ParameterizedThreadStart(UploadFile));
                    uploaderThread.Start(path);
                }
                else {
                    Thread uploaderThread = new Thread(new ParameterizedThreadStart(UploadFile_MPU));
                    uploaderThread.Start(path);
                }
            }

            //directory of files
            if (_dirUpload)
            {
                //handeled by subroutine - threaded
                _uploadDetails.FilePath = tbDirectory.Text;
                string directory = tbDirectory.Text;
                //recursive directory call

                ProcessDirFiles(directory);
            }

        }

        /// <summary>
        /// Uploads every file ConstClass.DirectoryPull returns for the path. The upload button and
        /// the scheduled backup in timer1_Tick both use it. For each file, the upload thread is
        /// started and the UI thread spins DoEvents until that thread stops, so files go up one at
        /// a time in list order. The spin also lets the worker's Invoke calls run; without it they
        /// would block forever.
        /// </summary>
        private void ProcessDirFiles(string path)
        {
            ArrayList dirFiles = new ArrayList();

            dirFiles = ConstClass.DirectoryPull(path);
            string file = string.Empty;

            if (dirFiles.Count != 0)
            {
                for (int i = 0; i < dirFiles.Count; i++)
                {
                    file = (string)dirFiles[i];
                    //set path of current file
                    lblUploadStatus.Text = "Upload: " + file;
                    // Repaints the label immediately, because the loop below only pumps messages
                    // while a thread is running.
                    lblUploadStatus.Refresh();

                    _uploadDetails.FilePath = file;

                    FileInfo fileInfo = new FileInfo(file);
                    long size = fileInfo.Length;
                    decimal MB = Math.Round((decimal)size / 1048576, 2);
                    string fileName = ConstClass.JustFileName(file);

                    //upload just new files
                    if (cbNewFilesOnly.Checked)
                    {
                        //check to see if this file was uploaded before
                        if (ConstClass.UploadedBefore(fileName, size))
                        {
                            lblUploadStatus.Text = fileName + " uploaded before";
                        }
                        else
                        {
                            // The same 100 MiB split as a single-file upload: smaller files go in
                            // one request, larger ones in parts.
                            if (size < 104857600) //size < 100MB, multipart must be larger
                            {
                                lblUploadStatus.Text = "Uploading " + fileName + " [" + MB + " MB]";
                                Thread uploaderThread = new Thread(new ParameterizedThreadStart(UploadFile));
                                uploaderThread.Start(file);

                                while (uploaderThread.ThreadState != System.Threading.ThreadState.Stopped)
                                {
                                    Application.DoEvents();
                                }
                            }
                            else
                            {
                                Thread uploaderThread_MPU = new Thread(new ParameterizedThreadStart(UploadFile_MPU));
                                uploaderThread_MPU.Start(file);

                                while (uploaderThread_MPU.ThreadState != System.Threading.ThreadState.Stopped)
                                {
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (size < 104857600) //size < 100MB, multipart must be larger
                        {
                            lblUploadStatus.Text = "Uploading " + fileName + " [" + MB + " MB]";
                            Thread uploaderThread = new Thread(new ParameterizedThreadStart(UploadFile));
                            uploaderThread.Start(file);

                            while (uploaderThread.ThreadState != System.Threading.ThreadState.Stopped)
                            {
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            Thread uploaderThread_MPU = new Thread(new ParameterizedThreadStart(UploadFile_MPU));
                            uploaderThread_MPU.Start(file);

                            while (uploaderThread_MPU.ThreadState != System.Threading.ThreadState.Stopped)
                            {
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            // Re-enables the upload button and clears Schedule.IsRunning, which lets timer1 start
            // a scheduled run again.
            dirFiles.Clear();
            toolStripBtnUpload.Enabled = true;
            Schedule.IsRunning = false;
        }

        private void tbFileName_Click(object sender, EventArgs e)
        {

        }

        private void tbDirectory_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks one file to upload. FilterIndex is 1-based, so 2 pre-selects "All files". A chosen
        /// file resets the directory box to its placeholder and clears _dirUpload.
        /// </summary>
        private void btnSelectFileDir_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = @"C:\";
            openFileDialog1.Title = "Browse Files";

            openFileDialog1.CheckFileExists = true;
            openFileDialog1.CheckPathExists = true;

            openFileDialog1.DefaultExt = "zip";
            openFileDialog1.Filter = "Zip files (*.zip)|*.zip|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            openFileDialog1.ReadOnlyChecked = true;
            openFileDialog1.ShowReadOnly = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbFileName.Text = openFileDialog1.FileName;
                tbDirectory.Text = "Upload a Directory...";
                _dirUpload = false;
            }
        }

        /// <summary>
        /// Picks a directory to upload; the choice resets the file box to its placeholder and sets
        /// _dirUpload.
        /// </summary>
        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            DialogResult dialogResult = folderBrowserDialog1.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                tbDirectory.Text = folderBrowserDialog1.SelectedPath;
                tbFileName.Text = "Upload a File...";
                _dirUpload = true;
            }
        }

        /// <summary>
        /// Saves a downloaded inventory JSON into vault_inventory, one INSERT per archive, every
        /// text value passed through SqlEscape. The aws_response argument is the job ID in both
        /// callers. The closing UPDATEs therefore mark that job processed in download_requests and
        /// request_queue, so timer1's processed = 'N' query no longer picks it up.
        /// </summary>
        private void LoadVaultInventory(string input, string aws_response, string vault, string region)
        {
            var jsonString = input;
            DB dbFile = new DB();
            String sql;

            vaultARN vaultJSON = JsonConvert.DeserializeObject<vaultARN>(jsonString);


            Console.WriteLine("Total Vault Archive count = " + vaultJSON.ArchiveList.Count);
            foreach (archives item in vaultJSON.ArchiveList)
            {
                sql = "INSERT INTO vault_inventory (archive_id, archive_description, creation_date, size, sha256treehash, refer_response, vault, region)";
                sql += " VALUES ";
                sql += "(";

                sql += "'" + SqlEscape(item.ArchiveId) + "',";
                sql += "'" + SqlEscape(item.ArchiveDescription) + "',";
                // The creation date is converted and then written as text in quotes; the size goes
                // in unquoted as an Int64.
                sql += "'" + Convert.ToDateTime(item.CreationDate) + "',";
                sql += Convert.ToInt64(item.Size) + ",";
                sql += "'" + SqlEscape(item.SHA256TreeHash) + "',";
                sql += "'" + SqlEscape(aws_response) + "',";
                sql += "'" + SqlEscape(vault) + "',";
                sql += "'" + SqlEscape(region) + "'";

                sql += ")";

                dbFile.ExecuteSQL(sql);
                // Pumps messages between inserts so a large inventory does not freeze the window.
                Application.DoEvents();
            }

            //Update download_requests and request_queue
            sql = "UPDATE download_requests SET PROCESSED = 'Y' WHERE aws_response = '" + SqlEscape(aws_response) + "'";
            dbFile.ExecuteSQL(sql);
            sql = "UPDATE request_queue SET PROCESSED = 'Y' WHERE job_id = '" + SqlEscape(aws_response) + "'";
            dbFile.ExecuteSQL(sql);

        }

        private void lvVaultDetails_req_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvVaultDetails_req.SelectedItems.Count > 0)
            {
                //Archive ID
                _archiveToRequest.ArchiveID = lvVaultDetails_req.SelectedItems[0].SubItems[5].Text;
                //description
                _archiveToRequest.FileName = lvVaultDetails_req.SelectedItems[0].SubItems[0].Text;
                //vault for request
                _archiveToRequest.Vault = lvVaultDetails_req.SelectedItems[0].SubItems[1].Text;

            }
        }

        /// <summary>
        /// Copies the selected job's cells into _queueDetails, including the hidden file and size
        /// columns used for archive downloads. A non-null Processed value is what lets Process
        /// Selected Job proceed.
        /// </summary>
        private void lvRequestQueue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvRequestQueue.SelectedItems.Count > 0)
            {
                //Job ID
                _queueDetails.JobID = lvRequestQueue.SelectedItems[0].SubItems[6].Text;
                //Type
                _queueDetails.Type = lvRequestQueue.SelectedItems[0].SubItems[0].Text;
                //vault for request
                _queueDetails.Vault = lvRequestQueue.SelectedItems[0].SubItems[1].Text;
                //region
                _queueDetails.Region = lvRequestQueue.SelectedItems[0].SubItems[2].Text;
                //processed
                _queueDetails.Processed = lvRequestQueue.SelectedItems[0].SubItems[5].Text;
                //file
                _queueDetails.File = lvRequestQueue.SelectedItems[0].SubItems[8].Text;
                //size
                _queueDetails.SizeInBytes = Convert.ToInt64(lvRequestQueue.SelectedItems[0].SubItems[9].Text);
            }
        }

        /// <summary>
        /// Downloads the inventory for the selected job into DownloadDir + "vault_inventory" and
        /// runs on the caller's thread. "NO-RESULTS" means the job output is not available yet; the
        /// queue row stays unprocessed and can be tried again later, by hand or by timer1.
        /// </summary>
        private void Process_InventoryRetrieval()
        {

            AWSDownloader awsd = new AWSDownloader();
            string response = awsd.DownloadVaultInventory(_queueDetails.JobID, _queueDetails.Region, _queueDetails.Vault, ApplicationStorage.DownloadDir + "vault_inventory");

            lblQueueMessage.ForeColor = Color.DarkRed;
            lblQueueMessage.Text = "";
            //returns a response if the inventory response was processed and available
            if (response != "NO-RESULTS")
            {
                LoadVaultInventory(response, _queueDetails.JobID, _queueDetails.Vault, _queueDetails.Region);
                RefreshVaultDetails_req();
                RefreshRequestQueue();
                lblQueueMessage.ForeColor = Color.Blue;
                lblQueueMessage.Text = "Vault inventory request has been processed";
            }
            else
            {
                lblQueueMessage.ForeColor = Color.DarkRed;
                lblQueueMessage.Text = "This inventory request response is not yet available";
            }
        }

        //Called by both Manual and Auto [timer1 in base application event] queue processing methods
        private void Process_ArchiveRetrieval()
        {
            AWSDownloader awsd = new AWSDownloader();
            awsd.OnProgressChanged += new ProgressChangeDelegate(downloader_ProgressUpdate);

            lock (_locker)
            {
                // _queueDetails must already hold the job's ID, vault, region, file and size; the
                // caller sets them before starting the thread.
                string response = awsd.DownloadArchive(_queueDetails);
                if (response == "OK")
                {
                    this.Invoke(new System.Action(() =>
                    {
                        Update_QueueArchiveDownload(_queueDetails.JobID);
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        RefreshVaultDetails_req();
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        RefreshRequestQueue();
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        lblQueueMessage.ForeColor = Color.Blue;
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        lblQueueMessage.Text = "Vault archive has been downloaded";
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        btnProcessJob_tab4.Enabled = true;
                    }));
                }
                else
                {
                    this.Invoke(new System.Action(() =>
                    {
                        lblQueueMessage.ForeColor = Color.DarkRed;
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        lblQueueMessage.Text = response;
                    }));
                    this.Invoke(new System.Action(() =>
                    {
                        btnProcessJob_tab4.Enabled = true;
                    }));
                }
            }
        }

        //update request queue to mark procesed
        private void Update_QueueArchiveDownload(string jobID)
        {
            string sql;
            DB db = new DB();
            sql = "UPDATE request_queue SET PROCESSED = 'Y' WHERE job_id = '" + SqlEscape(jobID) + "'";
            try
            {
                db.ExecuteSQL(sql);
            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(sql, ex);
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            //Archive ID is equal to response
            using (AWSArchiveMgr awsArMgr = new AWSArchiveMgr())
            {
                string result = awsArMgr.DeleteArchive(_archiveToRequest.ArchiveID, _archiveToRequest.Region, _archiveToRequest.Vault);
                lblUploadHistoryMessage.Text = result;
            }
        }

        /// <summary>
        /// Toolbar version of the vault delete: with no selection it reports only on the tab label,
        /// then shares the confirmation and DeleteVault with the group-box button.
        /// </summary>
        private void btnDeleteVault_tab1_Click(object sender, EventArgs e)
        {
            if (_vaultDetails.VaultName == null)
            {
                lblMessage_tab1.ForeColor = Color.DarkRed;
                lblMessage_tab1.Text = "You must select a Vault to delete";
                return;
            }

            DialogResult result = MessageBox.Show("You sure you want to delete this vault?", "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                //lets go!!!
                DeleteVault();
            }
        }

        /// <summary>
        /// Copies the selected upload row, including the hidden job ID and MPU upload ID, into
        /// _archiveToRequest. Re-upload is enabled only when the row's Success flag is "N".
        /// </summary>
        private void lvUploadHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvUploadHistory.SelectedItems.Count > 0)
            {
                //Archive ID
                _archiveToRequest.ArchiveID = lvUploadHistory.SelectedItems[0].SubItems[5].Text;
                //FileName
                _archiveToRequest.FileName = lvUploadHistory.SelectedItems[0].SubItems[0].Text;
                //VaultName
                _archiveToRequest.Vault = lvUploadHistory.SelectedItems[0].SubItems[2].Text;
                //region
                _archiveToRequest.Region = lvUploadHistory.SelectedItems[0].SubItems[4].Text;
                //Deleted Flag
                _archiveToRequest.Deleted = lvUploadHistory.SelectedItems[0].SubItems[6].Text;
                //Success Flag
                _archiveToRequest.success = lvUploadHistory.SelectedItems[0].SubItems[7].Text;
                //Job ID
                _archiveToRequest.JobID = Convert.ToInt32(lvUploadHistory.SelectedItems[0].SubItems[8].Text);
                //MPU Indicator
                _archiveToRequest.UploadID_MPU = lvUploadHistory.SelectedItems[0].SubItems[9].Text;

                //see if selected archive has upload error [success]
                //if so enable upload file continue button
                if (_archiveToRequest.success == "N")
                {
                    btnReUpload_tab2.Enabled = true;
                }
                else
                {
                    btnReUpload_tab2.Enabled = false;
                }
            }
        }

        private void btnRefreshUploads_tab2_Click(object sender, EventArgs e)
        {
            HGON();
            RefreshUploadHistory();
            HGOFF();
        }

        /// <summary>
        /// Requests a retrieval job for the selected archive. No selection, a deleted row, or an
        /// Archive ID cell reading "failed" or "running" in any letter case is refused with a
        /// message on the tab label.
        /// </summary>
        private void btnRequestArchive_tab2_Click(object sender, EventArgs e)
        {
            if (_archiveToRequest.ArchiveID == null)
            {
                lblUploadHistoryMessage.ForeColor = Color.DarkRed;
                lblUploadHistoryMessage.Text = "You must select a row to request";
                return;
            }
            else if (_archiveToRequest.Deleted == "Y")
            {
                lblUploadHistoryMessage.ForeColor = Color.DarkRed;
                lblUploadHistoryMessage.Text = "You can not request a deleted archive";
                return;
            }
            else if (_archiveToRequest.ArchiveID.ToLower() == "failed" || _archiveToRequest.ArchiveID.ToLower() == "running")
            {
                lblUploadHistoryMessage.ForeColor = Color.DarkRed;
                lblUploadHistoryMessage.Text = "You can not request a failed or running archive";
                return;
            }

            HGON();

            lblUploadHistoryMessage.Text = "";
            //make request
            AWSDownloader awsd = new AWSDownloader();
            string result = awsd.Request_Archive(_archiveToRequest.ArchiveID, _archiveToRequest.Vault,
                _archiveToRequest.Region, _archiveToRequest.FileName);

            // Clears the stored ID and the visible selection, so a second click needs a new row.
            _archiveToRequest.ArchiveID = null;
            //clear selection
            foreach (ListViewItem rowSelected in lvUploadHistory.Items)
            {
                if (rowSelected.Selected == true)
                {
                    rowSelected.Selected = false;
                }
            }

            RefreshRequestQueue();
            RefreshMessages();

            // "OK" shows the Request Queue tab (index 2), where the new job appears; anything else
            // shows Messages (index 4).
            if (result == "OK")
            {
                tabControl1.SelectedIndex = 2;
            }
            else
            {
                tabControl1.SelectedIndex = 4;
            }
            HGOFF();
        }

        /// <summary>
        /// Deletes the selected archive through AWSArchiveMgr and shows the returned text on the
        /// tab label; a deleted row or no selection is refused. The history reload then shows the
        /// row's new flags.
        /// </summary>
        private void btnDeleteArchive_tab2_Click(object sender, EventArgs e)
        {
            if (_archiveToRequest.ArchiveID == null)
            {
                lblUploadHistoryMessage.ForeColor = Color.DarkRed;
                lblUploadHistoryMessage.Text = "You must select a row to delete";
                return;
            }
            else if (_archiveToRequest.Deleted == "Y")
            {
                lblUploadHistoryMessage.ForeColor = Color.DarkRed;
                lblUploadHistoryMessage.Text = "You can not delete a deleted archive";
                return;
            }

            HGON();

            lblUploadHistoryMessage.Text = "";
            //Archive ID is equal to response
            using (AWSArchiveMgr awsArMgr = new AWSArchiveMgr())
            {
                string result = awsArMgr.DeleteArchive(_archiveToRequest.ArchiveID, _archiveToRequest.Region, _archiveToRequest.Vault);
                lblUploadHistoryMessage.Text = result;
                RefreshUploadHistory();
                RefreshMessages();
                _archiveToRequest.ArchiveID = null;
            }
            HGOFF();
        }

        private void btnRefreshInvReq_tab3_Click(object sender, EventArgs e)
        {
            HGON();
            RefreshVaultDetails_req();
            HGOFF();
        }

        private void btnReguestVaultInv_tab3_Click(object sender, EventArgs e)
        {

        }

        private void btnRefreshQueue_tab4_Click(object sender, EventArgs e)
        {
            HGON();
            RefreshRequestQueue();
            HGOFF();
        }

        /// <summary>
        /// Processes the selected queue job by type. Null Processed means no row is picked; "Y"
        /// means the job is already done. Globals.Downloading stays true throughout, so timer1
        /// skips its own queue processing meanwhile.
        /// </summary>
        private void btnProcessJob_tab4_Click(object sender, EventArgs e)
        {
            if (_queueDetails.Processed == null)
            {

                lblQueueMessage.ForeColor = Color.DarkRed;
                lblQueueMessage.Text = "You must select a request job row to check status";
                return;
            }

            if (_queueDetails.Processed == "Y")
            {

                lblQueueMessage.ForeColor = Color.DarkRed;
                lblQueueMessage.Text = "The selected request has already been processed";
                return;
            }

            Globals.Downloading = true;

            switch (_queueDetails.Type)
            {
                case "inventory-retrieval":
                    Process_InventoryRetrieval();
                    break;
                // Archive downloads run on a thread while the UI thread spins DoEvents until it
                // stops. This keeps the window responsive and lets the worker's Invoke calls run.
                case "archive-retrieval":
                    {
                        //Multi Thread it.
                        this.btnProcessJob_tab4.Enabled = false;
                        Thread downloadArchiveThread = new Thread(new ThreadStart(Process_ArchiveRetrieval));
                        downloadArchiveThread.Start();

                        //Until the downloadArchiveThread finishes, keep the UI thread responsive.
                        while (downloadArchiveThread.ThreadState != System.Threading.ThreadState.Stopped)
                        {
                            Application.DoEvents();
                        }
                    }
                    break;
                default:
                    Console.WriteLine("Default Case");
                    break;
            }

            // Clears the stored job and the visible selection, then reloads messages so any
            // download error is listed.
            _queueDetails.Processed = null;
            //clear selection
            foreach (ListViewItem rowSelected in lvRequestQueue.Items)
            {
                if (rowSelected.Selected == true)
                {
                    rowSelected.Selected = false;
                }
            }
            RefreshMessages();
            Globals.Downloading = false;
        }

        /// <summary>
        /// Opens the Clean Up form and hides this one; childForm_FormClosed shows it again and
        /// reloads the lists.
        /// </summary>
        private void customizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmUtility objFrm1 = new frmUtility();
            objFrm1.FormClosed += new FormClosedEventHandler(childForm_FormClosed);
            objFrm1.Show();
            this.Hide();
        }

        /// <summary>
        /// Shared close handler for the Clean Up, Settings and Schedule forms: reloads every local
        /// list, then shows the main window again.
        /// </summary>
        private void childForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UtilityCleanupCall();
            this.Show();
        }

        /// <summary>
        /// Opens Settings the same way as Clean Up: this window is hidden until the child closes.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmConfig objFrm1 = new frmConfig();
            objFrm1.FormClosed += new FormClosedEventHandler(childForm_FormClosed);
            objFrm1.Show();
            this.Hide();
        }

        /// <summary>
        /// Requests an inventory job for the selected vault. No selection or a vault whose Archives
        /// column reads 0 is refused. On request, the old inventory rows for that vault and region
        /// are cleared, so the Inventory tab shows only the coming response, and the Request Queue
        /// tab is shown.
        /// </summary>
        private void btnRequestInventory_tab1_Click(object sender, EventArgs e)
        {
            HGON();
            if (_vaultDetails.VaultName == null)
            {
                lblMessage_tab1.ForeColor = Color.DarkRed;
                lblMessage_tab1.Text = "You must select a Vault to request the inventory";
            }
            else if (_vaultDetails.NumberOfArchives == 0)
            {
                lblMessage_tab1.ForeColor = Color.DarkRed;
                lblMessage_tab1.Text = "You can request an inventory list on an empty vault";
            }
            else
            {
                string vaultName = _vaultDetails.VaultName;
                // The region is trimmed before the call, since it comes from displayed list text.
                string region = _vaultDetails.Region.Trim();

                AWSDownloader awsd = new AWSDownloader();
                awsd.Request_VaultInventory(vaultName, region);

                //Clear Inventory Results
                ConstClass.ClearOldInventoryResults(vaultName, region);

                lblMessage_tab1.ForeColor = Color.Blue;
                lblMessage_tab1.Text = _vaultDetails.VaultName + " inventory requested";
                _vaultDetails.VaultName = null;
                //clear selection
                foreach (ListViewItem rowSelected in lvVaultDetails.Items)
                {
                    if (rowSelected.Selected == true)
                    {
                        rowSelected.Selected = false;
                    }
                }
                RefreshVaultDetails_req();
                RefreshRequestQueue();
                RefreshMessages();

                tabControl1.SelectedIndex = 2;
            }

            HGOFF();
        }

        /// <summary>
        /// Closing the main window by any other route ends the whole application, including any
        /// child form left open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Application.Exit closes this form again: exit only once
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }

        /// <summary>
        /// Fills the upload vault combo with the vaults AWSVault reports for one region. An empty
        /// result adds a "No Vaults" entry, so there is always an item at index 0 to select.
        /// </summary>
        private void LoadVaultsForRegion(String region)
        {
            cboVault_upload.Items.Clear();

            VaultDetails vaultDetails = new VaultDetails();
            ArrayList vaultsList = new ArrayList();
            //create new instance of AWSVault
            AWSVault awsVault = new AWSVault();


            vaultsList = awsVault.GetVaultsByRegion(region);

            if (vaultsList.Count != 0)
            {
                for (int i = 0; i < vaultsList.Count; i++)
                {
                    vaultDetails = (VaultDetails)vaultsList[i];
                    cboVault_upload.Items.Add(vaultDetails.VaultName);
                    
                }
            }
            else
            {
                cboVault_upload.Items.Add("No Vaults");
            }
            cboVault_upload.SelectedIndex = 0;
            vaultsList.Clear();
        }

        /// <summary>
        /// Runs whenever the region text changes, including when code sets SelectedItem after a
        /// vault is created or deleted.
        /// </summary>
        private void toolStripCboRegion_TextChanged(object sender, EventArgs e)
        {
            LoadVaultsForRegion(toolStripCboRegion.Text.Trim());
        }

        private void tbDirectory_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// button1 is hidden by the designer (Visible = false); when clicked, it calls
        /// DeleteOldTopics once for each of the five region names.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            HGON();

            string[] myRegions = { "US East (Northern Virginia)", "US West (Northern California)", "US West (Oregon)", "EU (Ireland)", "Asia Pacific (Tokyo)" };
            AWSSNSMgr sns = new AWSSNSMgr();
            foreach (string myregion in myRegions)
            {
                sns.DeleteOldTopics(myregion);
            }

            HGOFF();
        }

        /// <summary>
        /// Minimizing hides the window and shows the tray icon instead; returning to Normal hides
        /// the icon.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == WindowState)
            {
                notifyIcon1.Visible = true;
                this.Hide();
            }
            else if (FormWindowState.Normal == this.WindowState)
            {
                notifyIcon1.Visible = false;
            }
        }

        /// <summary>
        /// Restores the window from the tray.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            notifyIcon1.Visible = false;
            this.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Opens the schedule editor; this window stays hidden until it closes.
        /// </summary>
        private void scheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HGON();
            frmSchedule objFrm1 = new frmSchedule();
            objFrm1.FormClosed += new FormClosedEventHandler(childForm_FormClosed);
            objFrm1.Show();
            this.Hide();
            HGOFF();
        }

        /// <summary>
        /// Reloads the Schedule settings through ConstClass.BindSchedule and writes a summary to
        /// the status bar. For example, directory D:\Data, vault backups and time 2:00 AM give
        /// [backup "D:\Data" to backups at 2:00 AM], followed by the last run when one is recorded.
        /// </summary>
        private void RefreshSchedule()
        {
            ConstClass.BindSchedule();
            if (Schedule.Enabled == "Y")
            {

                string s = "[backup \"" + Schedule.Directory + "\" to " + Schedule.Vault + " at " + Schedule.Time + "]";
                if (Schedule.LastRun != null)
                {
                    s = s + " : last backup " + Schedule.LastRun;
                }
                lblSchdeule_StatusStrip.Text = s;
            }
            else
            {
                lblSchdeule_StatusStrip.Text = "[no scheduled backups]";
            }
        }

        /// <summary>
        /// Fires every 1000 ms. It first handles the scheduled backup and, if one starts, returns;
        /// otherwise it counts ticks toward the automatic processing of unprocessed queue jobs.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //check to see if there is a schdeuled upload
            if (Schedule.Enabled == "Y")
            {
                // The current short time is compared as a string with Schedule.Time, so it matches
                // on every tick of that minute, up to about 60 times. IsRunning and
                // ConstClass.RanToday keep the backup from starting more than once. Ticks can also
                // arrive during ProcessDirFiles's DoEvents loops; IsRunning, set below, makes
                // those return at once.
                if (DateTime.Now.ToShortTimeString() == Schedule.Time)
                {
                    //if this is already running, do not run it again
                    //if it ran today then exit
                    if (Schedule.IsRunning || ConstClass.RanToday() == "Y") return;

                    //if scheduled directory does not exist - write to debug and skip
                    if (!ConstClass.DirectoryExists(Schedule.Directory))
                    {
                        ConstClass.WriteToDebugLog("Schedule - Missing Directory");
                        RefreshSchedule();
                        return;
                    }

                    //set to running flag
                    Schedule.IsRunning = true;

                    // The scheduled vault, region and directory replace whatever the upload
                    // toolbar held.
                    _uploadDetails.Vault = Schedule.Vault;
                    _uploadDetails.Region = Schedule.Region;
                    _uploadDetails.FilePath = Schedule.Directory;

                    //mark upload check box new only
                    cbNewFilesOnly.Checked = true;

                    toolStripBtnUpload.Enabled = false;

                    //begin upload
                    ProcessDirFiles(_uploadDetails.FilePath);
                    //log in journal that this ran
                    ConstClass.UpdateLastRun();

                    //refresh status message
                    RefreshSchedule();
                    //all done with this bad boy!
                    return;
                }
            }

            // While a job download runs, ticks return here without advancing the counter, so
            // automatic processing never starts inside a running one.
            if (Globals.Downloading) return;

            //Check archive inventory requests every 6 hours or 21,600 seconds
            _autoQPCounter += 1;
            // One tick per second, so 21,600 ticks is 21,600 s, i.e. every 6 hours. The counter is
            // reset before the work starts.
            if (_autoQPCounter == 21600)
            {
                _autoQPCounter = 0;

                try
                {
                    DB db = new DB();
                    using (DataTable dt = db.GetDataSet("SELECT * FROM request_queue WHERE processed = 'N'"))
                    {
                        if (dt.Rows.Count != 0)
                        {
                            Globals.Downloading = true;

                            // Each unprocessed row is loaded into _queueDetails and handled
                            // exactly as the Process button would, one job after another in table
                            // order.
                            foreach (DataRow dr in dt.Rows)
                            {
                                //set for Vault Inventory Retrieval
                                _queueDetails.JobID = dr["job_id"].ToString();
                                _queueDetails.Type = dr["request_type"].ToString();
                                _queueDetails.Vault = dr["vault"].ToString();
                                _queueDetails.Region = dr["region"].ToString();
                                _queueDetails.Processed = dr["processed"].ToString();

                                //also set these for Archive Retrieval
                                _queueDetails.File = dr["file_name"].ToString();
                                _queueDetails.SizeInBytes = Convert.ToInt64(dr["size_in_bytes"]);

                                switch (_queueDetails.Type)
                                {
                                    case "inventory-retrieval":
                                        Process_InventoryRetrieval();
                                        break;
                                    case "archive-retrieval":
                                        //Multi Thread it.
                                        this.btnProcessJob_tab4.Enabled = false;
                                        Thread downloadArchiveThread = new Thread(new ThreadStart(Process_ArchiveRetrieval));
                                        downloadArchiveThread.Start();

                                        //Until the downloadArchiveThread finishes, keep the UI thread responsive.
                                        while (downloadArchiveThread.ThreadState != System.Threading.ThreadState.Stopped)
                                        {
                                            Application.DoEvents();
                                        }
                                        break;
                                    default:
                                        Console.WriteLine("Default Case");
                                        break;
                                }
                            }

                            // Same cleanup as the manual path: clear the job, clear any selection,
                            // reload messages and drop the Downloading flag.
                            _queueDetails.Processed = null;
                            //clear selection
                            foreach (ListViewItem rowSelected in lvRequestQueue.Items)
                            {
                                if (rowSelected.Selected == true)
                                {
                                    rowSelected.Selected = false;
                                }
                            }
                            RefreshMessages();
                            Globals.Downloading = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the remaining rows, is logged for both the user and the
                    // debug log, and resets the state so the next 6-hour round can run.
                    ConstClass.AddToUserErrorList("Auto Queue Processing", ex.Message);
                    ConstClass.WriteToDebugLog("Auto Queue Processing", ex);
                    _queueDetails.Processed = null;
                    RefreshMessages();
                    Globals.Downloading = false;
                }

            }//end queue processing
        }
        /// <summary>
        /// Static, so it is shared by every frmMain instance; it starts at 0, so the first
        /// automatic round comes 21,600 ticks after the timer starts.
        /// </summary>
        static int _autoQPCounter = 0;

        /// <summary>
        /// Copies the selected inventory row into _archiveToRequest. Region here is the long
        /// display name, which the context-menu request decodes.
        /// </summary>
        private void lvVaultDetails_req_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (lvVaultDetails_req.SelectedItems.Count > 0)
            {
                //Archive ID
                _archiveToRequest.ArchiveID = lvVaultDetails_req.SelectedItems[0].SubItems[6].Text;
                //description
                _archiveToRequest.FileName = lvVaultDetails_req.SelectedItems[0].SubItems[0].Text;
                //vault for request
                _archiveToRequest.Vault = lvVaultDetails_req.SelectedItems[0].SubItems[1].Text;
                //Region
                _archiveToRequest.Region = lvVaultDetails_req.SelectedItems[0].SubItems[2].Text;
                //Size
                string itemSizeString = lvVaultDetails_req.SelectedItems[0].SubItems[4].Text;
                // The size cell reads like "1048576 [1.00MB]"; splitting on '[' leaves "1048576 ",
                // and Convert.ToInt64 accepts the trailing space, giving 1048576.
                string[] words = itemSizeString.Split('[');
                _archiveToRequest.Size = Convert.ToInt64(words[0]);

            }
        }

        /// <summary>
        /// Opens the download folder in the shell; any failure is only recorded in the user message
        /// list.
        /// </summary>
        private void openDownloadFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(ApplicationStorage.DownloadDir);
            }
            catch
            {
                ConstClass.AddToUserErrorList("Open Download Folder", "Missing Directory: " + ApplicationStorage.DownloadDir);
            }
        }

        /// <summary>
        /// Rebuilds the Messages tab from ConstClass.GetMessages: date, job and description for
        /// each entry.
        /// </summary>
        private void RefreshMessages()
        {
            HGON();
            ArrayList messageList = new ArrayList();

            lvMessages.Items.Clear();

            messageList = ConstClass.GetMessages();

            if (messageList.Count != 0)
            {
                for (int i = 0; i < messageList.Count; i++)
                {
                    Messages messages = (Messages)messageList[i];

                    //create listview item
                    ListViewItem item = new ListViewItem(messages.CreationDate.ToString());
                    item.SubItems.Add(messages.Job.ToString());
                    item.SubItems.Add(messages.Description.ToString());
                    lvMessages.Items.Add(item);

                }//end for loop
            }
            messageList.Clear();
            HGOFF();
        }

        /// <summary>
        /// Shows the full text of the double-clicked message in a box titled with its Job column,
        /// since the list column may cut long text off.
        /// </summary>
        private void lvMessages_DoubleClick(object sender, EventArgs e)
        {
            if (lvMessages.SelectedItems.Count > 0)
            {
                string messageText = lvMessages.SelectedItems[0].SubItems[2].Text;
                string messageType = lvMessages.SelectedItems[0].SubItems[1].Text;
                MessageBox.Show(messageText, messageType);
            }

        }

        /// <summary>
        /// Retries the upload of the selected failed row. The original file's folder is looked up
        /// by job ID, the file name is joined to it, and the path is checked with CheckIt. Files
        /// under 100 MiB start again in a single request; larger ones go to
        /// UploadFile_MPU_Continue.
        /// </summary>
        private void btnReUpload_tab2_Click(object sender, EventArgs e)
        {
            //find the path for the given selected row
            _archiveToRequest.fullPath = ConstClass.GetUploadFullPath(_archiveToRequest.JobID);
            // For example, a stored folder C:\Backups and a row file name data.zip give
            // C:\Backups\data.zip.
            string currentFile = _archiveToRequest.fullPath + "\\" + _archiveToRequest.FileName;
            //check to make sure file is good before we start the upload
            string resultMessage = ConstClass.CheckIt("file", currentFile);
            if (resultMessage != "OK")
            {
                MessageBox.Show(resultMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            btnReUpload_tab2.Enabled = false;
            toolStripBtnUpload.Enabled = false;
            decimal MB = 0;
            long size = 0;
            FileInfo fileInfo = new FileInfo(currentFile);
            size = fileInfo.Length;
            MB = Math.Round((decimal)size / 1048576, 2);

            string fileName = ConstClass.JustFileName(currentFile);

            // Same 100 MiB split as a fresh upload; 104857600 bytes equals 100 × 1048576.
            if (size < 104857600) //size < 100MB, multipart must be larger
            {
                //UploadFile takes the vault and region from _uploadDetails: use the selected row's
                _uploadDetails.Vault = _archiveToRequest.Vault;
                _uploadDetails.Region = _archiveToRequest.Region;
                lblUploadStatus.Text = "Uploading " + _archiveToRequest.FileName + " [" + MB + " MB]";
                Thread uploaderThread = new Thread(new ParameterizedThreadStart(UploadFile));
                uploaderThread.Start(currentFile);
            }
            else {
                lblUploadStatus.Text = "MPU Uploading " + _archiveToRequest.FileName + " [" + MB + " MB]";
                Thread uploaderThread = new Thread(new ParameterizedThreadStart(UploadFile_MPU_Continue));
                uploaderThread.Start(currentFile);
            }

        }

        /// <summary>
        /// A tab switch clears every stored selection and every tab message, so an action on one
        /// tab can never use a row picked on another.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _vaultDetails.VaultName = null;
            lblMessage_tab1.Text = "";
            _archiveToRequest.ArchiveID = null;
            btnReUpload_tab2.Enabled = false;
            lblUploadHistoryMessage.Text = "";
            _queueDetails.Processed = null;
            lblQueueMessage.Text = "";
            _archiveToRequest.ArchiveID = null;
            lblTab3Message.Text = "Right Click on Selected Row for Single Archive Options";
        }

        /// <summary>
        /// About reuses the startup splash form.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSplash splash = new frmSplash();
            splash.Show();
        }

        /// <summary>
        /// Opens the multipart-upload review form next to this window; this window is not hidden.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMPUReview review = new frmMPUReview();
            review.Show();
        }

        /// <summary>
        /// Deletes every archive listed in vault_inventory, one AWS call per row, after
        /// confirmation. Only the exact text "Archive deleted successfully" counts as done. For
        /// those archives, the matching uploads rows (response = archive ID) are flagged deleted.
        /// The inventory table is emptied only if all deletes succeeded. For example, with three
        /// rows and the second failing, rows one and three are flagged in uploads and all three
        /// inventory rows remain.
        /// </summary>
        private void btnDeleteAllArchives_tab3_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to delete all archives above?  This can not be undone.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                //lets go!!!
                HGON();
                DB mydb = new DB();
                using (DataTable dt = mydb.GetDataSet("SELECT archive_id, vault, region FROM vault_inventory"))
                {
                    if (dt.Rows.Count > 0)
                    {
                        string archive_id, vault, region;
                        bool allDeleted = true;
                        foreach (DataRow dr in dt.Rows)
                        {
                            Application.DoEvents();
                            archive_id = dr["archive_id"].ToString();
                            vault = dr["vault"].ToString();
                            region = dr["region"].ToString();


                            using (AWSArchiveMgr awsArMgr = new AWSArchiveMgr())
                            {
                                string wsResult = awsArMgr.DeleteArchive(archive_id, region, vault);
                                //an archive that was not deleted keeps its records
                                if (wsResult != "Archive deleted successfully")
                                {
                                    allDeleted = false;
                                    continue;
                                }
                            }
                            //set deleted in uploads
                            mydb.ExecuteSQL("UPDATE uploads SET deleted = 'Y' WHERE response = '" + SqlEscape(archive_id) + "'");
                        }
                        // destroy all rows from inventory - and refresh
                        if (allDeleted)
                            mydb.ExecuteSQL("DELETE FROM vault_inventory");
                        // The note is added whenever there were rows, whatever the individual
                        // results; the Messages tab is then shown.
                        ConstClass.AddToUserErrorList("Delete Request(s)", "Vault Inventory Response delete requested.");
                    }
                    RefreshMessages();
                    RefreshVaultDetails_req();
                }
                HGOFF();
                tabControl1.SelectedIndex = 4;
            }
        }

        /// <summary>
        /// Requests a retrieval job for every archive in vault_inventory, passing each archive's
        /// size along. With no rows nothing is requested, and the tab stays where it is.
        /// </summary>
        private void RequestAllArchives()
        {
            DB mydb = new DB();
            using (DataTable dt = mydb.GetDataSet("SELECT archive_id, vault, region, size, " +
                                                          "archive_description " +
                                                   "FROM vault_inventory"))
            {
                if (dt.Rows.Count > 0)
                {
                    string archive_id, vault, region, description;
                    long size;
                    foreach (DataRow dr in dt.Rows)
                    {
                        Application.DoEvents();
                        archive_id = dr["archive_id"].ToString();
                        vault = dr["vault"].ToString();
                        region = dr["region"].ToString();
                        size = Convert.ToInt64(dr["size"]);
                        description = dr["archive_description"].ToString();

                        AWSDownloader awsd = new AWSDownloader();
                        awsd.Request_Archive(archive_id, vault, region,
                                                            description, size);
                    }
                    // The download happens later, when a job is processed by hand or by timer1's
                    // 6-hour round, hence the advice to keep the program open.
                    ConstClass.AddToUserErrorList("Archive Request(s)", "Vault Archives requested. Leave BrideVel open to auto download when ready.");
                    RefreshMessages();
                    RefreshRequestQueue();
                    tabControl1.SelectedIndex = 2;
                }
            }
        }


        /// <summary>
        /// Mirrors the installer download progress on the upload progress bar.
        /// </summary>
        private void AppUpdateChanged(Object sender, DownloadProgressChangedEventArgs e)
        {
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs when the installer download ends. An error or cancellation is recorded in the
        /// message list and nothing is launched. Otherwise the downloaded installer is started and
        /// the application exits.
        /// </summary>
        private void AppUpdateCompleted(Object sender, AsyncCompletedEventArgs e)
        {
            //a failed or cancelled download is no installer to start
            if (e.Error != null || e.Cancelled)
            {
                ConstClass.AddToUserErrorList("Check for Update", e.Error != null ? e.Error.Message : "Download cancelled");
                RefreshMessages();
                return;
            }
            Process.Start(ApplicationStorage.DownloadDir + "SetupBrideVel.msi");
            Application.Exit();
        }

        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Version newVersion = AppUpdater.CheckForUpdate();
            Version currVersion = Assembly.GetExecutingAssembly().GetName().Version;

            if (currVersion.CompareTo(newVersion) < 0)
            {
                string message = "New version available.";
                string title = "Download the latest version?";

                if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(this, title, message,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    WebClient client = new WebClient();
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler(AppUpdateCompleted);
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(AppUpdateChanged);
                    //clear any previous setup downloads
                    File.Delete(ApplicationStorage.DownloadDir + "SetupBrideVel.msi");
                    client.DownloadFileAsync(new Uri("https://updates.example/app/SetupBrideVel.msi"), ApplicationStorage.DownloadDir + "SetupBrideVel.msi");
                }
            }
            else
            {
                string title = "Version update check.";
                string message = "You are running the latest version of BrideVel";
                MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The PDF name is relative, so it is looked up from the process's working directory; a
        /// failure is recorded in the message list.
        /// </summary>
        private void helpDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("BrideVel.pdf");
            }
            catch
            {
                ConstClass.AddToUserErrorList("Help Document", "Can not open BrideVel.pdf");
                RefreshMessages();
            }
        }

        /// <summary>
        /// Accepts the drag only when it carries files from the shell.
        /// </summary>
        private void tbFileName_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Takes only the first dropped file, and only when it exists; the drop does not reset the
        /// directory box or _dirUpload.
        /// </summary>
        private void tbFileName_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] fileList = (String[])e.Data.GetData(DataFormats.FileDrop);
                if (fileList != null && fileList.Length > 0 && ConstClass.FileExists(fileList[0]))
                {
                    //adjust UI
                    tbFileName.Text = fileList[0];
                }
            }
        }

        /// <summary>
        /// After confirmation, replaces the local upload history with the inventory. Every uploads
        /// row is flagged deleted with the current time in attribute1, then each vault_inventory
        /// row is copied in as a successful upload. A database error is recorded for the user, but
        /// the history still reloads and its tab is shown.
        /// </summary>
        private void btnRecreateUploadHistory_tab3_Click(object sender, EventArgs e)
        {
            //confirm this action
            DialogResult result = MessageBox.Show("This will completely replace your local upload history with what you see in the Inventory Request Response [AWS] Tab? \n\nThis can not be undone.", "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                //lets go!!!
                HGON();
                DB db = new DB();
                try
                {
                    //zero out uploads
                    db.ExecuteSQL("UPDATE uploads SET deleted = 'Y', attribute1 = GETDATE()");

                    //Insert what you see in tab 3 to uplaods
                    db.ExecuteSQL(@"INSERT INTO uploads (file_name, response, vault, region, size, original_path, success)
                            SELECT archive_description, archive_id , vault, region, size, 'credted from vault', 'Y' 
                            FROM vault_inventory");
                }
                catch (Exception ex)
                {
                    ConstClass.AddToUserErrorList("Replace Uploads", ex.Message);
                }

                HGOFF();
                RefreshUploadHistory();
                tabControl1.SelectedIndex = 1;
            }

        }

        /// <summary>
        /// Requests the archive selected on the Inventory tab. The long region name shown there is
        /// decoded back to the short form, and the parsed size is passed along. "OK" shows the
        /// Request Queue tab; anything else shows Messages.
        /// </summary>
        private void requestSelectedArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (_archiveToRequest.ArchiveID == null)
            {
                lblTab3Message.ForeColor = Color.DarkRed;
                lblTab3Message.Text = "You must select a row to request";
                return;
            }

            HGON();
            lblTab3Message.Text = "";
            //make request
            AWSDownloader awsd = new AWSDownloader();
            string result = awsd.Request_Archive(_archiveToRequest.ArchiveID, _archiveToRequest.Vault,
                ConstClass.DecodeShortRegion(_archiveToRequest.Region), _archiveToRequest.FileName, _archiveToRequest.Size);


            RefreshRequestQueue();
            RefreshMessages();
            _archiveToRequest.ArchiveID = null;
            //clear selection
            foreach (ListViewItem rowSelected in lvVaultDetails_req.Items)
            {
                if (rowSelected.Selected == true)
                {
                    rowSelected.Selected = false;
                }
            }
            if (result == "OK")
            {
                tabControl1.SelectedIndex = 2;
            }
            else
            {
                tabControl1.SelectedIndex = 4;
            }
            HGOFF();
        }

        /// <summary>
        /// Deletes the one inventory row matching the selected archive ID. It uses the same success
        /// test as Delete ALL: on success the uploads rows are flagged deleted, and the inventory
        /// row is removed only if the delete succeeded. The Messages tab is shown afterwards.
        /// </summary>
        private void deleteSelectedArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_archiveToRequest.ArchiveID == null)
            {
                lblTab3Message.ForeColor = Color.DarkRed;
                lblTab3Message.Text = "You must select a row to delete";
                return;
            }
            else
            {
                HGON();

                DB mydb = new DB();
                using (DataTable dt = mydb.GetDataSet("SELECT archive_id, vault, region FROM vault_inventory WHERE archive_id = '" + SqlEscape(_archiveToRequest.ArchiveID) + "'"))
                {
                    if (dt.Rows.Count > 0)
                    {
                        string archive_id, vault, region;
                        bool allDeleted = true;
                        foreach (DataRow dr in dt.Rows)
                        {
                            Application.DoEvents();
                            archive_id = dr["archive_id"].ToString();
                            vault = dr["vault"].ToString();
                            region = dr["region"].ToString();


                            using (AWSArchiveMgr awsArMgr = new AWSArchiveMgr())
                            {
                                string wsResult = awsArMgr.DeleteArchive(archive_id, region, vault);
                                //an archive that was not deleted keeps its records
                                if (wsResult != "Archive deleted successfully")
                                {
                                    allDeleted = false;
                                    continue;
                                }
                            }
                            //set deleted in uploads
                            mydb.ExecuteSQL("UPDATE uploads SET deleted = 'Y' WHERE response = '" + SqlEscape(archive_id) + "'");
                        }
                        // destroy the row from inventory - and refresh
                        if (allDeleted)
                            mydb.ExecuteSQL("DELETE FROM vault_inventory WHERE archive_id = '" + SqlEscape(_archiveToRequest.ArchiveID) + "'");
                        ConstClass.AddToUserErrorList("Delete Request(s)", _archiveToRequest.FileName + " delete requested.");
                    }
                    RefreshMessages();
                    RefreshVaultDetails_req();
                }
                HGOFF();
                tabControl1.SelectedIndex = 4;
            }
        }


        /// <summary>
        /// Adds the selected inventory archive to the local history. Existing uploads rows with the
        /// same file name are first flagged deleted with the current time, so only the new row
        /// stays active; then that inventory row is copied in as a successful upload.
        /// </summary>
        private void addSelectedToLocalUploadHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_archiveToRequest.ArchiveID == null)
            {
                lblTab3Message.ForeColor = Color.DarkRed;
                lblTab3Message.Text = "You must select a row to add";
                return;
            }
                HGON();
                //lets go!!!
                DB db = new DB();
                try
                {
                    //zero out uploads
                    db.ExecuteSQL("UPDATE uploads SET deleted = 'Y', attribute1 = GETDATE() WHERE file_name = '" + SqlEscape(_archiveToRequest.FileName) + "'");

                    //Insert what you see in tab 3 to uplaods
                    db.ExecuteSQL(@"INSERT INTO uploads (file_name, response, vault, region, size, original_path, success)
                        SELECT archive_description, archive_id , vault, region, size, 'credted from vault', 'Y' 
                        FROM vault_inventory where archive_id = '" + SqlEscape(_archiveToRequest.ArchiveID) + "'");
                }
                catch (Exception ex)
                {
                    ConstClass.AddToUserErrorList("Add single Upload from Archive", ex.Message);
                }
                
                HGOFF();
                RefreshUploadHistory();
                tabControl1.SelectedIndex = 1;
            
        }

        /// <summary>
        /// Context-menu entry for requesting every inventory archive; shares RequestAllArchives
        /// with the toolbar button.
        /// </summary>
        private void reguestALLArchivesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //lets go!!!
            HGON();
            RequestAllArchives();
            HGOFF();

        }

        /// <summary>
        /// Toolbar entry for the same request-all path, under the wait cursor.
        /// </summary>
        private void btnRequestAllArchives_tab3_Click(object sender, EventArgs e)
        {
            //lets go!!!
            HGON();
            RequestAllArchives();
            HGOFF();
        }
    }
}
