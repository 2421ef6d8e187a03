/*
 * Uploads one local file to a Glacier vault as a multipart upload in parts of up to 16 MiB, or
 * resumes such an upload from the parts already sent. Upload and UploadContinue drive the
 * sequence: get or reuse an upload id, send each part with its SHA-256 tree hash, then complete
 * the archive with the tree hash of all part hashes. Progress reports from each part's transfer
 * pass through progress to RaiseUpdate. The uploads row named by _jobId is marked running,
 * finished or failed through the local DB class. The part loops share _seq and _totalParts with
 * the progress handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon.Glacier.Transfer;
using Amazon.Runtime;

namespace AWSGlacier
{
    internal class AWSUploaderMPU : IDisposable
    {
        string _vaultName;
        string _archiveToUpload;
        string _region;
        string _archiveId;
        string _justFileName;

        /// <summary>
        /// Built from the values in Globals when the instance is created, and handed to whichever
        /// client the constructor picks.
        /// </summary>
        private AWSCredentials _credentials = new BasicAWSCredentials(Globals.AWSAccessCode, Globals.AWSSecretKey);

        AmazonGlacier _client;

        /// <summary>
        /// 16 * 1024 * 1024 = 16,777,216 bytes. The same value is sent when the upload is
        /// initiated, cuts the file into parts, and gives the resume offset as parts skipped times
        /// this size, so a resumed upload must have been started with this part size.
        /// </summary>
        static private long _partSize = 16 * (1024 * 1024);

        /// <summary>
        /// Set when a part call returns and by the progress handler from the transfer callback,
        /// and polled by the upload loops, so it is volatile.
        /// </summary>
        private volatile bool _uploadCompleted = false;
        /// <summary>
        /// Starts at -1 so the first report, even 0%, counts as a change in progress.
        /// </summary>
        private int _currentPercentage = -1;
        private bool _status;
        /// <summary>
        /// Zero-based index of the part being sent. It goes into the per-part log and into every
        /// RaiseUpdate call.
        /// </summary>
        private int _seq;
        private int _totalParts;

        /// <summary>
        /// Starts with an empty delegate, so RaiseUpdate can be invoked with no subscribers without
        /// a null check.
        /// </summary>
        public event ProgressUpdateMPU RaiseUpdate = delegate(int b, int c, int seq, string file) { };

        /// <summary>
        /// Identity of this upload's row in the local uploads table. LogBeginUpload sets it, or
        /// UploadContinue takes it from the caller, and every later status update is keyed on it.
        /// </summary>
        private int _jobId;
        private string _uploadId;

        /// <summary>
        /// Display names map to Glacier endpoints, so the region string must be one of these
        /// labels. Any other text, including null, falls back to USWest1.
        /// </summary>
        public AWSUploaderMPU(string vaultName, string filePath, string region)
        {
            _vaultName = vaultName;
            _archiveToUpload = filePath;
            _justFileName = ConstClass.JustFileName(filePath);
            _region = region;

            //Change endpoint according to UI
            switch (_region)
            {
                case "US East (Northern Virginia)":
                    _client = new AmazonGlacierClient(_credentials, Amazon.RegionEndpoint.USEast1);
                    break;
                case "US West (Northern California)":
                    _client = new AmazonGlacierClient(_credentials, Amazon.RegionEndpoint.USWest1);
                    break;
                case "US West (Oregon)":
                    _client = new AmazonGlacierClient(_credentials, Amazon.RegionEndpoint.USWest2);
                    break;
                case "EU (Ireland)":
                    _client = new AmazonGlacierClient(_credentials, Amazon.RegionEndpoint.EUWest1);
                    break;
                case "Asia Pacific (Tokyo)":
                    _client = new AmazonGlacierClient(_credentials, Amazon.RegionEndpoint.APNortheast1);
                    break;
                default:
                    _client = new AmazonGlacierClient(_credentials, Amazon.RegionEndpoint.USWest1);
                    break;
            }
        }

        //Main Upload
        public bool Upload()
        {
            List<string> allChecksums = new List<string>(); 

            // Leaving the using block disposes the client whether the steps succeed or throw, so
            // an instance serves one upload call.
            try
            {
                using (_client)
                {
                    //Initiate the Multipart Upload              
                    _uploadId = InitiateMultipartUpload();

                    ConstClass.LogMPUStart(_uploadId,_archiveToUpload,_vaultName,_region);

                    // Runs after the upload id exists so the inserted row can store it. It also
                    // sets _jobId, which LogEndUpload or LogFailedUpload then use.
                    LogBeginUpload();

                    //Upload Parts
                    allChecksums = UploadParts(_uploadId);

                    //Complete the Multipart Upload
                    _archiveId = CompleteMPU(_uploadId, allChecksums);

                    ConstClass.FinalizeMPU(_uploadId, _archiveId);

                    LogEndUpload();

                    _status = true;
                }          
            }
            catch (Exception ex)
            {
                // Any failure in initiate, parts or completion lands here. The file is added to
                // the user error list and its row is marked failed, and Upload returns false.
                Console.WriteLine(ex.Message);
                ConstClass.AddToUserErrorList(ConstClass.JustFileName(_archiveToUpload).Trim(), ex.Message);

                _status = false;
                LogFailedUpload();  
            }

            return _status;
        }

        //Start of UploadContinue
        public ArrayList GetListParts(string uploadID)
        {
            // A null marker asks for the first page of parts.
            string marker = null;
            ListParts entry;
            ArrayList parts = new ArrayList();

            try
            {
                // The service answers a page at a time; its marker names the next page.
                do
                {
                    ListPartsRequest listRequest = new ListPartsRequest
                    {
                        Marker = marker,
                        UploadId = uploadID,
                        VaultName = _vaultName
                    };
                    // Each ListPartsResponse holds one page. Its Marker is null on the last page,
                    // which ends the do-while loop.
                    ListPartsResponse listPartsResponse = _client.ListParts(listRequest);

                    var result = listPartsResponse.ListPartsResult;

                    foreach (Amazon.Glacier.Model.PartListElement part in result.Parts)
                    {
                        entry.RangeInBytes = part.RangeInBytes;
                        entry.SHA256TreeHash = part.SHA256TreeHash;
                        entry.UploadId = uploadID;
                        // ListParts is a struct, so each Add boxes a separate copy and reusing entry is
                        // harmless.
                        parts.Add(entry);
                    }

                    marker = result.Marker;
                } while (marker != null);
            }
            catch(Exception ex)
            {
                // The catch sits outside the loop, so entries gathered from earlier pages stay in
                // the list. One error entry is then appended, with the exception message in place
                // of the hash.
                entry.RangeInBytes = "Nothing from Glacier";
                entry.SHA256TreeHash = ex.Message;
                entry.UploadId = uploadID;
                parts.Add(entry);
            }

            return parts;
        }

        /// <summary>
        /// Resumes an upload already started. savedChecksums must hold the tree hashes of the parts
        /// already sent, in part order, and jobId must be the existing uploads row.
        /// </summary>
        public bool UploadContinue(string uploadId, List<string> savedChecksums, int jobId)
        {
            // No new upload is initiated and no uploads row is inserted here. The existing upload
            // id and row id are reused, and the row is set back to Running.
            _uploadId = uploadId;
            _jobId = jobId;

            List<string> allChecksums = new List<string>();

            try
            {
                using (_client)
                {
                    LogMPUContinue();

                    //Upload Parts
                    allChecksums = UploadPartsContinue(uploadId, savedChecksums);

                    //Complete the Multipart Upload
                    _archiveId = CompleteMPU(uploadId, allChecksums);

                    ConstClass.FinalizeMPU(uploadId, _archiveId);

                    LogEndUpload();

                    _status = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ConstClass.AddToUserErrorList(ConstClass.JustFileName(_archiveToUpload).Trim(), ex.Message);

                //Update uploads table with failed
                _status = false;
                LogFailedUpload();
            }

            return _status;
        }

        /// <summary>
        /// Each entry in savedChecksums counts as one full part already sent. Its hash is kept so
        /// the final archive hash covers all parts in order.
        /// </summary>
        private List<string> UploadPartsContinue(string uploadID, List<string> savedChecksums)
        {
            List<string> allChecksums = new List<string>();
            long currentPosition = 0;

            //Get File Size
            FileInfo fileInfo = new FileInfo(_archiveToUpload);
            var fileSizeInBytes = fileInfo.Length;

            int partsToSkip = 0;
            foreach (string savedChecksum in savedChecksums)
            {
                allChecksums.Add(savedChecksum);
                partsToSkip++;
            }

            // Example: 2 saved checksums give 2 * 16,777,216 = 33,554,432, the byte where part
            // index 2 begins. The int count is widened to long by _partSize, so large offsets do
            // not overflow.
            currentPosition = partsToSkip * _partSize;

            // Resumed parts keep their original indexes, so logging and progress continue from the
            // skipped count.
            _seq = partsToSkip;

            // Counts every part of the file, not only those still to send. A 40 MiB file gives
            // ceil(40/16) = 3 parts.
            _totalParts = (int)Math.Ceiling((double)fileSizeInBytes / _partSize);

            //Loop through Parts
            using (FileStream fileToUpload = new FileStream(_archiveToUpload, FileMode.Open, FileAccess.Read))
            {
                // Reading starts at the first unsent byte. If every part was already sent, the
                // position is at or past the file length and the loop is skipped.
                fileToUpload.Seek(currentPosition, SeekOrigin.Begin);
                while (fileToUpload.Position < fileSizeInBytes)
                {
                    // Takes up to _partSize bytes from the current file position. Only the final
                    // part can be shorter.
                    Stream uploadPartStream = GlacierUtils.CreatePartStream(fileToUpload, _partSize);
                    string checksum = TreeHashGenerator.CalculateTreeHash(uploadPartStream);
                    allChecksums.Add(checksum);

                    UploadMultipartPartRequest uploadMPUrequest = new UploadMultipartPartRequest
                    {
                        VaultName = _vaultName,
                        Body = uploadPartStream,
                        Checksum = checksum,
                        UploadId = uploadID
                    };

                    uploadMPUrequest.StreamTransferProgress +=
                        new EventHandler<StreamTransferProgressArgs>(progress);

                    // The range end is inclusive. In a 40 MiB file the parts cover 0–16,777,215,
                    // 16,777,216–33,554,431 and 33,554,432–41,943,039.
                    uploadMPUrequest.SetRange(currentPosition, currentPosition + uploadPartStream.Length - 1);

                    //Upload part here.
                    _client.UploadMultipartPart(uploadMPUrequest);
                    // The call returns only when the part is sent, whatever progress it last
                    // reported, so the wait below ends at once.
                    _uploadCompleted = true;
                    while (_uploadCompleted == false)
                    {
                        Thread.Sleep(1000);
                    }

                    _status = true;

                    //Log Part here
                    ConstClass.LogMPUParts(uploadID, checksum, currentPosition, _seq);

                    // Moves by the part's actual length, so after the short last part the position
                    // equals the file size and the loop stops.
                    currentPosition = currentPosition + uploadPartStream.Length;
                    _seq++;
                }
            }
            return allChecksums;
        }
        //End of UploadContinue

        public string InitiateMultipartUpload()
        {
            // ArchiveDescription carries only the file name, with no directory.
            var initiateMPUrequest = new InitiateMultipartUploadRequest
            {
                VaultName = _vaultName,
                PartSize = _partSize,
                ArchiveDescription = _justFileName
            };

            var initResponse = _client.InitiateMultipartUpload(initiateMPUrequest);
            return initResponse.InitiateMultipartUploadResult.UploadId;
        }

        public List<string> UploadParts(string uploadID)
        {
            List<string> allChecksums = new List<string>();
            long currentPosition = 0;

            //Get File Size
            FileInfo fileInfo = new FileInfo(_archiveToUpload);
            var fileSizeInBytes = fileInfo.Length;

            // Ceiling division counts a trailing short part. A 40 MiB file gives 3 parts, the last
            // 8 MiB long.
            _totalParts = (int)Math.Ceiling((double)fileSizeInBytes / _partSize);
            _seq = 0;

            //Loop through Parts
            using (FileStream fileToUpload = new FileStream(_archiveToUpload, FileMode.Open, FileAccess.Read))
            {
                // An empty file never enters the loop, so no part is sent and allChecksums stays
                // empty.
                while (fileToUpload.Position < fileSizeInBytes)
                {
                    // Each part stream is read from the shared file stream, so parts come out in
                    // file order. That order is what CompleteMPU's combined hash needs.
                    Stream uploadPartStream = GlacierUtils.CreatePartStream(fileToUpload, _partSize);
                    string checksum = TreeHashGenerator.CalculateTreeHash(uploadPartStream);
                    allChecksums.Add(checksum);

                    UploadMultipartPartRequest uploadMPUrequest = new UploadMultipartPartRequest
                    {
                        VaultName = _vaultName,
                        Body = uploadPartStream,
                        Checksum = checksum,
                        UploadId = uploadID
                    };

                    uploadMPUrequest.StreamTransferProgress +=
                        new EventHandler<StreamTransferProgressArgs>(progress);

                    // The byte range tells the service where this part sits in the archive. The
                    // end index is inclusive, hence the - 1.
                    uploadMPUrequest.SetRange(currentPosition, currentPosition + uploadPartStream.Length - 1);

                    //Upload part here.
                    _client.UploadMultipartPart(uploadMPUrequest);
                    // UploadMultipartPart returns only once the part is sent, and this flag then
                    // ends the wait below at once.
                    _uploadCompleted = true;
                    while (_uploadCompleted == false)
                    {
                        Thread.Sleep(1000);
                    }

                    _status = true;

                    //Log Part here
                    ConstClass.LogMPUParts(uploadID, checksum, currentPosition, _seq);

                    // The offset advances by the length actually read, which matches the next
                    // part's range start.
                    currentPosition = currentPosition + uploadPartStream.Length;
                    _seq++;
                }
            }

            return allChecksums;
        }
        /// <summary>
        /// Runs on each transfer report of the current part. Only a changed percentage is printed
        /// and forwarded, and 0% is never raised to listeners. The percentage belongs to the
        /// current part, and _seq and _totalParts let listeners place it within the whole file.
        /// </summary>
        void progress(object sender, StreamTransferProgressArgs args)
        {
            if (args.PercentDone != _currentPercentage)
            {
                _currentPercentage = args.PercentDone;
                Console.WriteLine("Uploaded {0}%", args.PercentDone);

                if (_currentPercentage == 100)
                    _uploadCompleted = true;

                if (_currentPercentage > 0)
                {
                    RaiseUpdate(args.PercentDone,_totalParts , _seq, _justFileName);
                }
            }
        }
        /// <summary>
        /// The archive hash is the tree hash built from the per-part hashes, so partChecksumList
        /// must hold every part in file order. The size comes from the file on disk and is sent as
        /// a string, as the request field here takes it.
        /// </summary>
        public string CompleteMPU(string uploadID, List<string> partChecksumList)
        {
            //Get File Size
            FileInfo fileInfo = new FileInfo(_archiveToUpload);
            var fileSizeInBytes = fileInfo.Length;

            var compRequest = new CompleteMultipartUploadRequest
            {
                UploadId = uploadID,
                ArchiveSize = fileSizeInBytes.ToString(),
                Checksum = TreeHashGenerator.CalculateTreeHash(partChecksumList),
                VaultName = _vaultName
            };

            CompleteMultipartUploadResponse compResponse = _client.CompleteMultipartUpload(compRequest);
            string archiveId = compResponse.CompleteMultipartUploadResult.ArchiveId;
            
            return archiveId;
        }

        //End of MPU methods.

        public void Dispose()
        {
            _client.Dispose();
        }

        private void LogBeginUpload()
        {
            DB mySql = new DB();
            string statement = String.Empty;

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(_archiveToUpload);
            var fileSizeInBytes = fileInfo.Length;

            try
            {
                // Takes the text after the last backslash or slash as the file name.
                string[] words = _archiveToUpload.Split('\\', '/');
                int length = words.Length - 1;
                string fullName = words[length];
                string path = Path.GetDirectoryName(_archiveToUpload);

                statement = "INSERT INTO uploads (file_name, response, vault, description, size, region, original_path, mpu_upload_id) " +
                                            "VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
                // The new row starts with response Running and an empty description. Its identity
                // becomes _jobId.
                _jobId = mySql.ExecuteReturnIdentity(statement,
                    new object[]  { 
                                    fullName,
                                    "Running",
                                    _vaultName.Replace("'","''"),
                                    "",
                                    fileSizeInBytes,
                                    _region,
                                    path,
                                    _uploadId
                                    }
                            );
            }
            catch (Exception ex)
            {
                // A logging failure does not stop the upload. _jobId keeps its earlier value, and
                // the user is told the local record may be missing.
                ConstClass.WriteToDebugLog(statement, ex);
                ConstClass.AddToUserErrorList(_archiveToUpload, "May have uploaded but local BEGIN SQL Log failed.");
            }
        }

        private void LogEndUpload()
        {
            DB mySql = new DB();
            String statement = String.Empty;

            try
            {
                // On success the archive id replaces Running in response. _jobId is an int, so
                // joining it into the text yields a plain number.
                statement = "UPDATE uploads SET success = 'Y', response = ? WHERE job_id = " + _jobId;
                mySql.ExecuteSQL(statement, new object[] { _archiveId });

                // The update and both deletes share one try block, so a failed step skips the
                // steps after it. The statement text is passed to the debug log.
                statement = "DELETE FROM mpu_parts WHERE upload_id = ?";
                mySql.ExecuteSQL(statement, new object[] { _uploadId });

                statement = "DELETE FROM mpu_uploads WHERE upload_id = ?";
                mySql.ExecuteSQL(statement, new object[] { _uploadId });

            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(statement, ex);
            }
        }

        private void LogFailedUpload()
        {
            DB mySql = new DB();
            String statement = String.Empty;

            try
            {
                // Failures here are only written to the debug log, so Upload and UploadContinue
                // still return false without throwing.
                statement = "UPDATE uploads SET response = 'FAILED', success = 'N' WHERE job_id = " + _jobId;
                mySql.ExecuteSQL(statement);
            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(statement, ex);
            }
        }

        private void LogMPUContinue()
        {
            DB mySql = new DB();
            String statement = String.Empty;

            try
            {
                statement = "UPDATE uploads SET response = 'Running' WHERE job_id = " + _jobId;
                mySql.ExecuteSQL(statement);
            }
            catch (Exception ex)
            {
                ConstClass.WriteToDebugLog(statement, ex);
            }
        }

    }
}
