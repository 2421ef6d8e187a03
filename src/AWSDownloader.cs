/*
 * Starts Glacier retrieval jobs for vault inventories and single archives, and later fetches the
 * job output into local files. Each public Glacier method maps a region display name to an
 * endpoint, builds a new AmazonGlacierClient into the shared _client field and disposes it before
 * returning, so calls on one instance must not overlap. The request methods can first create an
 * SNS email topic and attach it to the vault, then start the job, hand its ID to ConstClass's
 * queue and record it in the database. The download methods take that job ID back and report
 * request failures through ConstClass's user error list and debug log, returning status strings
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;


using Amazon;
using Amazon.Runtime;
using Amazon.Glacier;
using Amazon.Glacier.Model;

using Amazon.SimpleNotificationService.Model;
using Amazon.SimpleNotificationService;

namespace AWSGlacier
{
    /// <summary>
    /// Keeps per-call state in fields: _vaultName and _region, set by the request methods, are read
    /// later by CreateTopic and the vault notification helpers, and _snsTopicARN carries the topic
    /// from CreateTopic or GetVaultNotificationConfig into the job request that follows.
    /// </summary>
    internal class AWSDownloader
    {
        /// <summary>
        /// Receives the rows read by GetInventoryRequests; nothing clears it, so a second call on
        /// the same instance appends to what the first call added.
        /// </summary>
        protected ArrayList _historyArray = new ArrayList();

        /// <summary>
        /// Built once per instance from the Globals values and shared by every Glacier and SNS
        /// client this class creates.
        /// </summary>
        private AWSCredentials _credentials = new BasicAWSCredentials(Globals.AWSAccessCode, Globals.AWSSecretKey);
        
        private string _vaultName;
        private string _region;
        /// <summary>
        /// Null on a new instance until CreateTopic or GetVaultNotificationConfig assigns it; each
        /// job request passes whatever it holds as its SNSTopic.
        /// </summary>
        private String _snsTopicARN;
        private InventoryRequests _inventoryRequests;

        /// <summary>
        /// Each public Glacier method reassigns and disposes this client, and the private
        /// notification helpers use whichever client is current, so they only work while one of
        /// those methods is running.
        /// </summary>
        private AmazonGlacier _client;

        /// <summary>
        /// DownloadArchive raises this once per chunk written, passing a percentage of the expected
        /// size.
        /// </summary>
        public event ProgressChangeDelegate OnProgressChanged; 

        /********************
         * request vault inventory
         * */
        public void Request_VaultInventory(string vaultName, string region)
        {
            // Both values go into fields first because CreateTopic reads _region and the
            // notification helpers read _vaultName.
            _vaultName = vaultName;
            _region = region;
            
            // Matches the exact region display text to an endpoint; any other text, including null
            // or a different spelling, goes to the default branch and uses USWest1. For example,
            // "EU (Ireland)" selects EUWest1 and "Ireland" selects USWest1.
            switch (_region)
            {
                case "US East (Northern Virginia)":

                    _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.USEast1);

                    break;
                case "US West (Northern California)":

                     _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.USWest1);

                    break;

                case "US West (Oregon)":

                     _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.USWest2);

                    break;
                     
                case "EU (Ireland)":

                     _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.EUWest1);
                     
                    break;
                     
                case "Asia Pacific (Tokyo)":

                     _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.APNortheast1);
                     
                    break;              
                
                default:
                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);
                    
                    break;
            }
            
                 
            // Initiate job request; the alert setup is inside too, so its failure is reported
            // and the client released like the request's.
            try
            {
                // With alerts on, the order matters: CreateTopic sets _snsTopicARN,
                // SetVaultNotificationConfig attaches that topic to the vault for both completion
                // events, and GetVaultNotificationConfig reads the topic back from the service
                // before the job request uses it.
                if (ConstClass.ReceiveSNSAlerts())
                {
                    // The local time suffix, to the second, makes the topic name differ per call;
                    // two requests within the same second produce the same name.
                    CreateTopic("OpenGlacier-Request-" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                    SetVaultNotificationConfig();
                    GetVaultNotificationConfig();
                }

                // An inventory job needs only the vault and the type; with alerts off, SNSTopic
                // takes whatever _snsTopicARN held, which is null on a fresh instance.
                InitiateJobRequest request = new InitiateJobRequest
                {
                    VaultName = vaultName,
                
                    JobParameters = new JobParameters
                    {
                        Type = "inventory-retrieval",
                        SNSTopic = _snsTopicARN
                    }
                };

                // InitiateJob only starts the retrieval on the service; the output is fetched
                // later by the download methods using the returned job ID.
                InitiateJobResponse response = _client.InitiateJob(request);
                string jobId = response.InitiateJobResult.JobId;

                // The database row is written before queueing; LogRequest catches its own database
                // errors, so a logging failure does not stop the queue entry.
                LogRequest(vaultName, region, jobId);

                // Region is stored so the later download can rebuild a client for the same
                // endpoint the job was started on.
                ConstClass.AddToQueue(new QueueDetails { JobID = jobId,
                                                         Vault = vaultName,
                                                         Type = "inventory-retrieval",
                                                         Region = _region,
                                                         Attribute1 = vaultName + " inventory request",
                                                         Processed = "N"
                });
            }
            catch (Exception x)
            {
                // Only the message reaches the user error list here; no debug log entry is written
                // on this path.
                ConstClass.AddToUserErrorList(vaultName + " Inventory", x.Message);
            }

            // Runs after both the success and failure paths, because the catch takes every
            // exception; a failure while building the client happens before the try and never
            // reaches this line.
            _client.Dispose();
        }

        /********************
         * get vault inventory request
         * */
        public ArrayList GetInventoryRequests()
        {
            // Reads every download_requests row into the shared _inventoryRequests field and adds
            // it to _historyArray, which is returned; an empty table returns the array as it was.
            DB db = new DB();

            using (DataTable dataTable = db.GetDataSet("SELECT * FROM download_requests"))
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // job_id must convert to int and date_created to a date, or Convert throws and
                    // the method stops partway with the array partly filled.
                    _inventoryRequests.JobID = Convert.ToInt32(row["job_id"]);
                    _inventoryRequests.VaultName = row["vault"].ToString();
                    _inventoryRequests.CreationDate = Convert.ToDateTime(row["date_created"]);
                    _inventoryRequests.AWS_response = row["aws_response"].ToString();
                    _inventoryRequests.Processed = row["processed"].ToString();

                    _historyArray.Add(_inventoryRequests);
                }
            }

            return _historyArray;
        }


        /*************************
         * etrieve vault inventory
         * */
        public string DownloadVaultInventory(string jobId, string region, string vaultName, string fileName)
        {
            // Returns the job output as text, or "NO-RESULTS" when the fetch, the read or the file
            // write fails; on success the same text is written to fileName, replacing any existing
            // file.
            string jsonResult = string.Empty;

            // The region must be the one the job was started in, since a Glacier job ID is only
            // known to that endpoint; unknown names again fall back to USWest1.
            switch (region)
            {
                case "US East (Northern Virginia)":

                    _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.USEast1);

                    break;
                case "US West (Northern California)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);

                    break;

                case "US West (Oregon)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest2);

                    break;

                case "EU (Ireland)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.EUWest1);

                    break;

                case "Asia Pacific (Tokyo)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.APNortheast1);
                  
                    break;

                default:
                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);
                    
                    break;
            }
               
            GetJobOutputRequest request = new GetJobOutputRequest
            {
                JobId = jobId,
                VaultName = vaultName
            };


            try
            {
                // Any exception from the service call, the read or the write is caught below, so
                // callers never see an exception from this part.
                GetJobOutputResponse response = _client.GetJobOutput(request);
                GetJobOutputResult data = response.GetJobOutputResult;
                using (Stream glacierStream = data.Body)
                {
                    /****************************
                     * create json file
                     * */

                    StreamReader sr = new StreamReader(glacierStream);
                    // The whole body is read into memory as one string before anything is written
                    // to disk.
                    jsonResult = sr.ReadToEnd();

                    // The body is spent by the read above, so the file gets the text that was read.
                    File.WriteAllText(fileName, jsonResult);
                }
            }
            catch (Exception x)
            {
                // Callers learn of a failure only by comparing against this string; a failure
                // after the read still replaces the text that was already read.
                jsonResult = "NO-RESULTS";

                ConstClass.WriteToDebugLog("AWSDownloader.DownloadVaultInventory", x);
                ConstClass.AddToUserErrorList(vaultName + " Inventory Request", x.Message);
            }

            _client.Dispose();

            return jsonResult;
        }

        private void LogRequest(string vaultName, string region, string jobId)
        {
            // Inserts the vault, region and job ID as quoted literals; no other columns of
            // download_requests are set here.
            DB db = new DB();
            string dsql = string.Empty;

            try
            {
                // Each value passes through EscapeSql, so a quote inside a vault name, for example
                // a'b, appears as a''b in the SQL text and is stored as a'b.
                dsql = @"INSERT INTO download_requests (vault, region, aws_response)
                        VALUES ('" + EscapeSql(vaultName) + "', '" + EscapeSql(region) + "', '" + EscapeSql(jobId) + "')";

                db.ExecuteSQL(dsql);
            }
            catch (Exception x)
            {
                // dsql is logged together with the exception; it is still empty only if building
                // the string itself failed.
                ConstClass.WriteToDebugLog(dsql, x);
            }
        }

        /***************************
         * get job output
         * */
        public string DownloadOutput(string jobId, string region, string vaultName, string fileName)
        {
            // Works like DownloadVaultInventory, but its catch logs nothing, so any failure shows
            // up only as the "NO-RESULTS" return value.
            string result = string.Empty;

            // Same region mapping as the other methods, with USWest1 as the default.
            switch (region)
            {
                case "US East (Northern Virginia)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USEast1);

                    break;
                case "US West (Northern California)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);

                    break;

                case "US West (Oregon)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest2);

                    break;

                case "EU (Ireland)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.EUWest1);

                    break;

                case "Asia Pacific (Tokyo)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.APNortheast1);

                    break;

                default:
                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);
                    
                    break;
            }
               
            GetJobOutputRequest request = new GetJobOutputRequest
            {
                JobId = jobId,
                VaultName = vaultName
            };

            try
            {
                GetJobOutputResponse response = _client.GetJobOutput(request);
                GetJobOutputResult data = response.GetJobOutputResult;
                using (Stream glacierStream = data.Body)
                {
                    /****************************
                     * create json file
                     * */

                    StreamReader sr = new StreamReader(glacierStream);
                    result = sr.ReadToEnd();

                    File.WriteAllText(fileName, result);
                }
            }
            catch
            {
                result = "NO-RESULTS";
            }

            _client.Dispose();

            return result;
        }

        

        /// <summary>
        /// Copies until Read returns 0, which marks the end of the stream; a short read simply
        /// writes fewer bytes.
        /// </summary>
        private void CopyStream(Stream input, Stream output)
        {
            // 65536 bytes is a 64 KiB chunk per read.
            byte[] buffer = new byte[65536];
            
            int bytes;
                   
            while ((bytes = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytes);
            }   

        }

        /*************************
        * request archive
        * */
        public string Request_Archive(string archiveID, string vaultName, string region, string file)
        {
            // Returns "OK" once the job is started, queued and logged, otherwise the exception
            // message, so callers must compare the result against "OK".
            _vaultName = vaultName;
            _region = region;
            string result = string.Empty;

            // Unknown region names fall back to USWest1, as in the other methods.
            switch (_region)
            {
                case "US East (Northern Virginia)":

                    _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.USEast1);

                    break;
                case "US West (Northern California)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);

                    break;

                case "US West (Oregon)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest2);

                    break;

                case "EU (Ireland)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.EUWest1);

                    break;

                case "Asia Pacific (Tokyo)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.APNortheast1);

                    break;                

                default:
                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);
                    
                    break;
            }
               
            // Initiate job request; the alert setup is inside too, so its failure is reported
            // and the client released like the request's.
            try
            {
                // Same alert setup as the inventory request: topic first, then the vault
                // configuration, then the topic read back.
                if (ConstClass.ReceiveSNSAlerts())
                {
                    CreateTopic("OpenGlacier-Request-" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                    SetVaultNotificationConfig();
                    GetVaultNotificationConfig();
                }

                // ArchiveId selects the one archive to retrieve, and Description is "Request "
                // followed by the file name.
                InitiateJobRequest request = new InitiateJobRequest
                {
                    VaultName = vaultName,
                    JobParameters = new JobParameters
                    {
                        Type = "archive-retrieval",
                        ArchiveId = archiveID,
                        Description = "Request " + file,
                        SNSTopic = _snsTopicARN

                    }
                };

                // If this throws, queueing and logging are skipped, but the alert step may already
                // have created a topic and configured the vault.
                InitiateJobResponse response = _client.InitiateJob(request);
                string jobId = response.InitiateJobResult.JobId;

                // GetSizeInBytes runs after the job was started on the service; an archive with no
                // uploads row is still queued, with size 0.
                ConstClass.AddToQueue(new QueueDetails{ JobID = jobId,
                                                        Vault = vaultName,
                                                        TopicArn = _snsTopicARN,

                                                        Type = "archive-retrieval",
                                                        Region = _region,
                                                        Attribute1 = file + " archive request",
                                                        File = file,
                                                        SizeInBytes = GetSizeInBytes(archiveID),
                                                        Processed = "N"});
                
                // Runs after queueing; its own catch keeps a database failure from changing the
                // "OK" result.
                LogArchiveRequest(archiveID, jobId);
                result = "OK";
            }
            catch (Exception x)
            {
                ConstClass.AddToUserErrorList("Archive Request ", x.Message);
                // The raw exception message becomes the return value, so the caller sees the
                // service's own text.
                result = x.Message;
            }

            _client.Dispose();

            return result;
        }

        /************************
         * request archive
         * when file size was known
         * */
        public string Request_Archive(string archiveID, string vaultName, string region, string file, long size)
        {
            // Same steps as the other overload, except that the caller supplies the size, so no
            // uploads lookup is made.
            _vaultName = vaultName;
            _region = region;
            string result = string.Empty;

            switch (_region)
            {
                case "US East (Northern Virginia)":

                    _client = new AmazonGlacierClient(_credentials,
                         RegionEndpoint.USEast1);

                    break;
                case "US West (Northern California)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);

                    break;

                case "US West (Oregon)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest2);

                    break;

                case "EU (Ireland)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.EUWest1);

                    break;

                case "Asia Pacific (Tokyo)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.APNortheast1);

                    break;


                default:
                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);
                    
                    break;
            }
               
            // Initiate job request; the alert setup is inside too, so its failure is reported
            // and the client released like the request's.
            try
            {
                if (ConstClass.ReceiveSNSAlerts())
                {
                    CreateTopic("OpenGlacier-Request-" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                    SetVaultNotificationConfig();
                    GetVaultNotificationConfig();
                }

                InitiateJobRequest request = new InitiateJobRequest
                {
                    VaultName = vaultName,
                    JobParameters = new JobParameters
                    {
                        Type = "archive-retrieval",
                        ArchiveId = archiveID,
                        Description = "Request " + file,
                        SNSTopic = _snsTopicARN

                    }
                };

                InitiateJobResponse response = _client.InitiateJob(request);
                string jobId = response.InitiateJobResult.JobId;

                // SizeInBytes later drives the progress percentage in DownloadArchive; a size of 0
                // there shows progress as 0.
                ConstClass.AddToQueue(new QueueDetails{ JobID = jobId,
                                                        Vault = vaultName,
                                                        TopicArn = _snsTopicARN,

                                                        Type = "archive-retrieval",
                                                        Region = _region,
                                                        Attribute1 = file + " archive request",
                                                        File = file,
                                                        SizeInBytes = size,
                                                        Processed = "N"
                });

                LogArchiveRequest(archiveID, jobId);
                result = "OK";
            }
            catch (Exception x)
            {
                ConstClass.AddToUserErrorList("Archive Request ", x.Message);
                result = x.Message;
            }

            _client.Dispose();

            return result;
        }

        /// <summary>
        /// Takes the size of the first uploads row whose response matches the archive ID; with no
        /// matching row the size is not known and 0 is returned.
        /// </summary>
        private long GetSizeInBytes(string archiveID)
        {
            long fullSize = 0;

            DB db = new DB();

            string dsql = "SELECT size FROM uploads WHERE response = '" + EscapeSql(archiveID) + "'";

            using (DataTable dataTable = db.GetDataSet(dsql))
            {
                // A matching row whose size is NULL makes Convert.ToInt64 throw, and this method
                // has no catch.
                if (dataTable.Rows.Count > 0)
                    fullSize = Convert.ToInt64(dataTable.Rows[0]["size"]);
            }

            return fullSize;
        }
        
        private void LogArchiveRequest(string archiveID, string jobId)
        {
            // Stores the job ID on every vault_inventory row with this archive ID; with no
            // matching row the UPDATE changes nothing and raises no error.
            DB db = new DB();
            string dsql = string.Empty;

            try
            {
                dsql = @"UPDATE vault_inventory SET download_jobID	= '" 
                        + EscapeSql(jobId) + "' WHERE archive_id = '" + EscapeSql(archiveID) + @"'";

                db.ExecuteSQL(dsql);


            }
            catch (Exception x)
            {
                ConstClass.WriteToDebugLog(dsql, x);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal, and turns
        /// null into empty text; for example, it's becomes it''s.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /*********************
         * download completed archive
        * */
        public string DownloadArchive(QueueDetails x)
        {
            // Starts at "OK"; each catch below replaces it with a message for the user, and a
            // failure during the copy leaves the partly written file on disk.
            string result = "OK";

            // The empty handler makes sure the event is never null when it is invoked in the loop
            // below, even if no form has subscribed.
            OnProgressChanged += delegate(double progress) { return; };

            // The queued Region picks the endpoint, so the download goes to the same region the
            // request used.
            switch (x.Region)
            {
                case "US East (Northern Virginia)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USEast1);

                    break;
                case "US West (Northern California)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest1);

                    break;

                case "US West (Oregon)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.USWest2);

                    break;

                case "EU (Ireland)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.EUWest1);

                    break;

                case "Asia Pacific (Tokyo)":

                    _client = new AmazonGlacierClient(_credentials,
                        RegionEndpoint.APNortheast1);

                    break;

                default:
                    _client = new AmazonGlacierClient(_credentials,
                    RegionEndpoint.USWest1);
                    
                    break;
            }
               
            // JobID and Vault come from the queue entry created by Request_Archive.
            GetJobOutputRequest request = new GetJobOutputRequest
            {
                JobId = x.JobID,
                VaultName = x.Vault
            };

            try
            {
                GetJobOutputResponse response = _client.GetJobOutput(request);
                GetJobOutputResult data = response.GetJobOutputResult;
                using (Stream glacierStream = data.Body)
                {
                    /****************************
                     * download archive - all downloads will go into the download folder
                     * */

                    string fileName = ApplicationStorage.DownloadDir
                        + x.File;

                    // Deleting first lets FileMode.CreateNew succeed when an earlier download left
                    // a file, and File.Delete does nothing when the file is absent. The path is
                    // DownloadDir and File joined directly, so DownloadDir must end with a
                    // separator.
                    File.Delete(fileName);

                    // 1048576 bytes is a 1 MiB chunk; each chunk read produces one progress event.
                    byte[] buffer = new byte[1048576];
                    // The expected total comes from the queue entry, not from the stream, so a
                    // wrong stored size gives a wrong percentage.
                    long progressLevel = x.SizeInBytes;

                    using (FileStream file = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write))
                    {                        
                        long bytesRead = 0;
                        int bytes = 0;

                        try
                        {
                            // A read can return fewer bytes than the buffer holds, so only the
                            // bytes returned are counted and written.
                            while ((bytes = glacierStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                bytesRead += bytes;

                                double progress;
                                // Percentage of the expected size read so far, taken from the
                                // queued SizeInBytes; for example 524288 bytes read of 2097152
                                // expected gives 25. A size of 0 is not known and shows 0.
                                progress = progressLevel > 0 ? ((double)bytesRead / progressLevel) * 100 : 0;

                                
                                // The chunk is written before the progress event, so the reported
                                // percentage only covers data already passed to the file.
                                file.Write(buffer, 0, bytes);

                                //process to form interface
                                OnProgressChanged(progress);


                            }
                        }
                        catch (Exception z)
                        {
                            // Copy errors are caught here, inside the FileStream's using block, so
                            // the file still gets closed and the outer catches are not reached.
                            result = "Error when downloading - check message tab";
                            
                            ConstClass.WriteToDebugLog("download " + x.File, z);
                            ConstClass.AddToUserErrorList("download " + x.File, z.Message);
                        }
                    }
                }
            }
            catch (AmazonGlacierException x1)
            {
                // The Glacier-specific handler comes before the broader service exception because
                // C# uses the first catch that matches.
                ConstClass.WriteToDebugLog(x1.Message, x1);         
                ConstClass.AddToUserErrorList("download " + x.File.Trim(), x1.Message);
                result = "AWS Glacier Warning: check message tab";
            }
            catch (Amazon.Runtime.AmazonServiceException x1)
            {
                ConstClass.WriteToDebugLog(x1.Message, x1);
                ConstClass.AddToUserErrorList("download " + x.File.Trim(), x1.Message);
                result = "AWS Glacier Warning: check message tab";
            }
            catch (Exception x1)
            {
                // Any other exception is only written to the debug log, not to the user error
                // list, and the caller gets a fixed "not yet available" message.
                ConstClass.WriteToDebugLog("download", x1);
                result = "Archive not yet available";
            }               

            _client.Dispose();

            return result;
        }

        //-------------------------------------------------------------------------------
        // Code for Amazon SNS
        private void SetVaultNotificationConfig()
        {
            // Attaches _snsTopicARN to _vaultName for both retrieval-completed events using the
            // current _client, so it must run inside a public method, after CreateTopic has set
            // the ARN.
            SetVaultNotificationsRequest setConfigRequest = new SetVaultNotificationsRequest
            {
                VaultName = _vaultName,
                VaultNotificationConfig = new VaultNotificationConfig
                {
                    Events = new List<String>
                    { "ArchiveRetrievalCompleted", "InventoryRetrievalCompleted" },
                    SNSTopic = _snsTopicARN
                }
            };
            
            _client.SetVaultNotifications(setConfigRequest);
        }

        private void GetVaultNotificationConfig()
        {
            // Reads the vault's configuration back and takes its topic as _snsTopicARN for the job
            // request that follows; the event names are only printed to the console.
            GetVaultNotificationsRequest request = new GetVaultNotificationsRequest
            {
                VaultName = _vaultName
            };

            GetVaultNotificationsResponse response = _client.GetVaultNotifications(request);

            _snsTopicARN = response.GetVaultNotificationsResult.VaultNotificationConfig.SNSTopic;

            foreach (String _event in response.GetVaultNotificationsResult.VaultNotificationConfig.Events)
                Console.WriteLine("Event : {0}", _event);
        }

        //---------------------------------------------------
        // Delete the notification configuration set on a vault.
        private void DeleteVaultNotificationConfig()
        {
            // Removes the vault's notification configuration using the current _client and
            // _vaultName.
            DeleteVaultNotificationsRequest request = new DeleteVaultNotificationsRequest
            {
                VaultName = _vaultName
            };

            _client.DeleteVaultNotifications(request);
        }

        //Crete an SNS topic for Amazon Glacier
        public void CreateTopic(string topicDescription)
        {
            // The address from ConstClass becomes the endpoint of an email subscription, which the
            // recipient has to confirm before any messages are delivered.
            string emailAddress = ConstClass.GetEmailAddy();

            // Uses the same region mapping as the Glacier client, so the topic is created in the
            // vault's region; each branch creates the topic, stores its ARN, subscribes the
            // address and disposes its SNS client.
            switch (_region)
            {
                case "US East (Northern Virginia)":

                    AmazonSimpleNotificationServiceClient snsClient1 = new AmazonSimpleNotificationServiceClient(_credentials,
                        RegionEndpoint.USEast1);

                    // Create a topic.
                    CreateTopicRequest request1 = new CreateTopicRequest().WithName(topicDescription);
                    // If a topic with this name already exists, CreateTopic returns the existing
                    // topic's ARN.
                    CreateTopicResponse createTopicResponse1 = snsClient1.CreateTopic(request1);

                    _snsTopicARN = createTopicResponse1.CreateTopicResult.TopicArn;

                    // Subscribe to the topic.
                    SubscribeRequest subscribeRequest1 = new SubscribeRequest();
                    subscribeRequest1.TopicArn = _snsTopicARN;
                    subscribeRequest1.Protocol = "email";
                    subscribeRequest1.Endpoint = emailAddress;

                    // If Subscribe throws, Dispose is skipped and the exception reaches the
                    // calling method's catch, with _snsTopicARN already set.
                    snsClient1.Subscribe(subscribeRequest1);
                    snsClient1.Dispose();

                    break;

                case "US West (Northern California)":

                    AmazonSimpleNotificationServiceClient snsClient2 = new AmazonSimpleNotificationServiceClient(_credentials,
                        RegionEndpoint.USWest1);

                    // Create a topic.
                    CreateTopicRequest request2 = new CreateTopicRequest().WithName(topicDescription);
                    CreateTopicResponse createTopicResponse2 = snsClient2.CreateTopic(request2);

                    _snsTopicARN = createTopicResponse2.CreateTopicResult.TopicArn;

                    // Subscribe to the topic.
                    SubscribeRequest subscribeRequest2 = new SubscribeRequest();
                    subscribeRequest2.TopicArn = _snsTopicARN;
                    subscribeRequest2.Protocol = "email";
                    subscribeRequest2.Endpoint = emailAddress;

                    snsClient2.Subscribe(subscribeRequest2);
                    snsClient2.Dispose();

                    break;

                case "US West (Oregon)":

                    AmazonSimpleNotificationServiceClient snsClient3 = new AmazonSimpleNotificationServiceClient(_credentials,
                        RegionEndpoint.USWest2);

                    // Create a topic.
                    CreateTopicRequest request3 = new CreateTopicRequest().WithName(topicDescription);
                    CreateTopicResponse createTopicResponse3 = snsClient3.CreateTopic(request3);

                    _snsTopicARN = createTopicResponse3.CreateTopicResult.TopicArn;

                    // Subscribe to the topic.
                    SubscribeRequest subscribeRequest3 = new SubscribeRequest();
                    subscribeRequest3.TopicArn = _snsTopicARN;
                    subscribeRequest3.Protocol = "email";
                    subscribeRequest3.Endpoint = emailAddress;

                    snsClient3.Subscribe(subscribeRequest3);
                    snsClient3.Dispose();

                    break;

                case "EU (Ireland)":

                    AmazonSimpleNotificationServiceClient snsClient4 = new AmazonSimpleNotificationServiceClient(_credentials,
                        RegionEndpoint.EUWest1);

                    // Create a topic.
                    CreateTopicRequest request4 = new CreateTopicRequest().WithName(topicDescription);
                    CreateTopicResponse createTopicResponse4 = snsClient4.CreateTopic(request4);

                    _snsTopicARN = createTopicResponse4.CreateTopicResult.TopicArn;

                    // Subscribe to the topic.
                    SubscribeRequest subscribeRequest4 = new SubscribeRequest();
                    subscribeRequest4.TopicArn = _snsTopicARN;
                    subscribeRequest4.Protocol = "email";
                    subscribeRequest4.Endpoint = emailAddress;

                    snsClient4.Subscribe(subscribeRequest4);
                    snsClient4.Dispose();

                    break;

                case "Asia Pacific (Tokyo)":

                    AmazonSimpleNotificationServiceClient snsClient5 = new AmazonSimpleNotificationServiceClient(_credentials,
                        RegionEndpoint.APNortheast1);

                    // Create a topic.
                    CreateTopicRequest request5 = new CreateTopicRequest().WithName(topicDescription);
                    CreateTopicResponse createTopicResponse5 = snsClient5.CreateTopic(request5);

                    _snsTopicARN = createTopicResponse5.CreateTopicResult.TopicArn;

                    // Subscribe to the topic.
                    SubscribeRequest subscribeRequest5 = new SubscribeRequest();
                    subscribeRequest5.TopicArn = _snsTopicARN;
                    subscribeRequest5.Protocol = "email";
                    subscribeRequest5.Endpoint = emailAddress;

                    snsClient5.Subscribe(subscribeRequest5);
                    snsClient5.Dispose();

                    break;

                default:
                    // Unknown region names fall back to USWest1, the same default the Glacier
                    // client uses.
                    AmazonSimpleNotificationServiceClient snsClient6 = new AmazonSimpleNotificationServiceClient(_credentials,
                        RegionEndpoint.USWest1);

                    // Create a topic.
                    CreateTopicRequest request6 = new CreateTopicRequest().WithName(topicDescription);
                    CreateTopicResponse createTopicResponse6 = snsClient6.CreateTopic(request6);

                    _snsTopicARN = createTopicResponse6.CreateTopicResult.TopicArn;

                    // Subscribe to the topic.
                    SubscribeRequest subscribeRequest6 = new SubscribeRequest();
                    subscribeRequest6.TopicArn = _snsTopicARN;
                    subscribeRequest6.Protocol = "email";
                    subscribeRequest6.Endpoint = emailAddress;

                    snsClient6.Subscribe(subscribeRequest6);
                    snsClient6.Dispose();

                    break;
            }    
        }
    }
}
