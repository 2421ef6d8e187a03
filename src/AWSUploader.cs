/*
 * Uploads one file to a Glacier vault with the SDK's ArchiveTransferManager, built for the region
 * picked by its display name, and logs the job in a local uploads table. Upload first inserts a
 * "Running" row, then runs the blocking transfer, then writes the archive id to that row or marks
 * it failed. Progress callbacks forward changed percentages to RaiseUpdate subscribers. Each
 * instance performs at most one transfer, and Dispose releases the manager.
 */
namespace AWSGlacier
{
    #region

    using Amazon;
    using Amazon.Glacier.Transfer;
    using Amazon.Runtime;
    using System;
    using System.IO;

    #endregion

    // We need this class to upload files into Amazon's Glacier system.
    internal class AWSUploader : IDisposable
    {
        private readonly ArchiveTransferManager _manager;
        private readonly string _filePath;
        private readonly string _vaultName;
        private readonly string _archiveDescription;
        /// <summary>
        /// Identity of the row inserted by LogBeginUpload, used by the end and failure updates; it
        /// stays 0 if that insert fails.
        /// </summary>
        private int _jobId;
        private string _archiveId;

        private AWSCredentials _credentials = new BasicAWSCredentials(Globals.AWSAccessCode, Globals.AWSSecretKey);

        private bool _uploadCompleted;
        private bool _uploadStarted;
        /// <summary>
        /// Starts at -1 so the first report, even 0%, counts as a change in progress.
        /// </summary>
        private int _currentPercentage = -1;
        private bool _status;

        // Only needed because we need to create it differenty based on what they chose
        // in ddlRegion
        private string _region;

        /// <summary>
        /// The empty default handler lets progress raise the event with no subscribers without a
        /// null check.
        /// </summary>
        public event ProgressUpdate RaiseUpdate = delegate { };

        // Simple construtor Instantiation
        public AWSUploader(string vaultName, string archiveDescription, string filePath, string region)
        {
            _vaultName = vaultName;
            _archiveDescription = archiveDescription;
            _filePath = filePath;

            _region = region;

            // Matches the exact display strings; any other value, including null, falls back to
            // USWest1, the same endpoint as Northern California.
            switch (region)
            {
                case "US East (Northern Virginia)":
                    _manager = new ArchiveTransferManager(_credentials, RegionEndpoint.USEast1);
                    break;

                case "US West (Northern California)":
                    _manager = new ArchiveTransferManager(_credentials, RegionEndpoint.USWest1);
                    break;

                case "US West (Oregon)":
                    _manager = new ArchiveTransferManager(_credentials, RegionEndpoint.USWest2);
                    break;

                case "EU (Ireland)":
                    _manager = new ArchiveTransferManager(_credentials, RegionEndpoint.EUWest1);
                    break;

                case "Asia Pacific (Tokyo)":
                    _manager = new ArchiveTransferManager(_credentials, RegionEndpoint.APNortheast1);
                    break;
                default:
                    _manager = new ArchiveTransferManager(_credentials, RegionEndpoint.USWest1);
                    break;
            }
        }

        // Used to start the upload to AWS and update the text progress.
        public bool Upload()
        {

            try 
            { 
                // Runs at most once, since the flag is set before the transfer; a later call to
                // Upload skips straight to the wait loop and end logging.
                while (!_uploadStarted)
                {
                    _uploadStarted = true;
                    UploadOptions uploadOptions = new UploadOptions();
                    uploadOptions.StreamTransferProgress += progress;
                    LogBeginUpload();
                    // The archive is named by the bare file name, without its folder, while the
                    // full path is what gets read.
                    var result = _manager.Upload(_vaultName, ConstClass.JustFileName(_filePath), _filePath, uploadOptions);
                    _archiveId = result.ArchiveId;
                    // The upload call returns only when the transfer is done, whatever progress
                    // it last reported (an empty file reports none).
                    _uploadCompleted = true;
                }
                // Waits, polling each second, until the upload is done.
                while (!_uploadCompleted)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                _status = true;
                LogEndUpload();
            }
            catch (Exception ex)
            {
                _status = false;
                // Failures are reported to the user keyed by the trimmed file name, then the
                // logged row is marked failed.
                ConstClass.AddToUserErrorList(ConstClass.JustFileName(_filePath).Trim(), ex.Message);
                LogFailedUpload();
            }

            return _status;
        }

        private void LogBeginUpload()
        {
            DB db = new DB();
            string sql = string.Empty;
            FileInfo fi = new FileInfo(_filePath);
            long fSize = fi.Length;
            try
            {
                // Should be like dell_backup.txt
                string[] jName = _filePath.Split('\\', '/');
                // For "C:\docs/dell_backup.txt" the split on both separators yields {"C:", "docs",
                // "dell_backup.txt"}, and the last element is the job name.
                int lastIndex = jName.Length - 1;
                string jobName = jName[lastIndex];
                // This should be like c:\documents
                string oPath = Path.GetDirectoryName(_filePath);

                sql = @"INSERT INTO uploads (file_name, response, vault, description, size, region, original_path) 
                                            VALUES (?, ?, ?, ?, ?, ?, ?)";
                // Returns the identity of the new row, which the later UPDATE statements match on
                // job_id.
                _jobId = db.ExecuteReturnIdentity(sql, jobName, "Running", _vaultName.Replace("'", "''"), "", fSize, _region, oPath);
            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(sql, ex);
                // The error is swallowed here, so a logging failure does not stop the upload that
                // follows.
                ConstClass.AddToUserErrorList(_filePath, "May have uploaded but local BEGIN SQL Log failed.");
            }
        }

        private void LogEndUpload()
        {
            DB db = new DB();
            string sql = string.Empty;

            try
            {
                // The archive id replaces "Running" in response, with single quotes doubled
                // because the value is concatenated into a SQL literal.
                sql = "UPDATE uploads SET response = '" + (_archiveId ?? string.Empty).Replace("'", "''") + "' WHERE job_id = " + _jobId;
                db.ExecuteSQL(sql);
            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(sql, ex);
            }
        }

        private void LogFailedUpload()
        {
            DB db = new DB();
            string sql = string.Empty;

            try
            {
                // Uses _jobId from LogBeginUpload; if that insert failed, the update targets
                // job_id 0.
                sql = "UPDATE uploads SET response = 'FAILED', success = 'N' WHERE job_id = " + _jobId;
                db.ExecuteSQL(sql);
            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(sql, ex);
            }
        }

        // Method to handle transfer progress from AWS API.
        private void progress(object sender, StreamTransferProgressArgs args)
        {
            // Repeated callbacks with the same percentage are ignored, so each value is printed
            // and raised at most once.
            if (args.PercentDone != _currentPercentage)
            {
                _currentPercentage = args.PercentDone;
                // A 0% report is printed but is not raised to subscribers, because only values
                // above zero go to RaiseUpdate.
                Console.WriteLine("Uploaded {0}%", args.PercentDone);

                if (_currentPercentage == 100)
                {
                    // Reaching 100 also marks the upload done for the wait loop in Upload.
                    _uploadCompleted = true;
                }

                // Obviously this can't be advanced statistics, but it's good enough
                // for what we're doing with it.
                if (_currentPercentage > 0)
                    RaiseUpdate(args.PercentDone);
            }
        }

        public void Dispose()
        {
            // Owning the manager, this instance must be disposed after Upload returns.
            _manager.Dispose();
        }
    }
}
