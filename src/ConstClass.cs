/*
 * Keeps the program's local records in a database file under the application data folder and
 * exposes them through static helpers that build SQL text and hand it to ExecuteSQL or GetDataSet.
 * CheckDirectories prepares the folders and the database file. BindSettings and BindSchedule (or
 * GetSchedule) then copy the stored configuration and schedule rows into the static Globals and
 * Schedule holders, which ReceiveSNSAlerts, GetEmailAddy and CheckIt read. A multipart upload is
 * recorded by LogMPUStart, then one LogMPUParts call per part, then FinalizeMPU or LogErrorMPU,
 * while LogUpload or LogUploadFailed writes the outcome row that UploadedBefore, GetUploadHistory
 * and the Remove methods read. Every insert and update runs its SQL inside a catch that writes to
 * WriteToDebugLog, whereas the list readers and the Remove and ClearOldInventoryResults deletes
 * let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Collections;
using System.Security.Cryptography;
using System.Windows.Forms.VisualStyles;
using System.Data;

namespace AWSGlacier
{
    class ConstClass
    {
        public static void CheckDirectories()
        {
            // The database file is copied from AWSGlacier-IXVIRO.sdf by a relative path, so it
            // resolves against the current working directory. A new Data folder gets the copy at
            // once. The second check covers a Data folder that exists without the file, and
            // neither copy runs when the file is already there.
            if (!Directory.Exists(ApplicationStorage.appDataDirectory + "\\Data\\"))
            {
                Directory.CreateDirectory(ApplicationStorage.appDataDirectory + "\\Data\\");
                File.Copy("AWSGlacier-IXVIRO.sdf", ApplicationStorage.appDataDirectory + "\\Data\\" + "AWSGlacier-IXVIRO.sdf");
            }
            if (!File.Exists(ApplicationStorage.appDataDirectory + "\\Data\\" + "AWSGlacier-IXVIRO.sdf"))
            {
                File.Copy("AWSGlacier-IXVIRO.sdf", ApplicationStorage.appDataDirectory + "\\Data\\" + "AWSGlacier-IXVIRO.sdf");
            }
            if (!Directory.Exists(ApplicationStorage.appDataDirectory + "\\Err\\"))
                Directory.CreateDirectory(ApplicationStorage.appDataDirectory + "\\Err\\");
            if (!Directory.Exists(ApplicationStorage.appDataDirectory + "\\Download\\"))
                Directory.CreateDirectory(ApplicationStorage.appDataDirectory + "\\Download\\");
        }
        /// <summary>
        /// Null becomes an empty string, and each single quote is doubled so the value stays inside
        /// a quoted SQL literal: it's becomes it''s. Every string concatenated into the statements
        /// below passes through this or through the same Replace inline.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value == null) ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// Only the first config row is read, and each null column falls back on its own, so one
        /// missing value does not reset the others. An empty table or any failure sets all four
        /// Globals to fallback values.
        /// </summary>
        public static void BindSettings()
        {
            DB db = new DB();
            try
            {
                using (DataTable dt = db.GetDataSet("SELECT * FROM config"))
                {
                    if (dt.Rows.Count != 0)
                    {
                        Globals.AWSAccessCode = (dt.Rows[0]["aws_accesskey"] == System.DBNull.Value) ? "xxxxxxxxxxxxxx" : dt.Rows[0]["aws_accesskey"].ToString();
                        Globals.AWSSecretKey = (dt.Rows[0]["aws_secretkey"] == System.DBNull.Value) ? "xxxxxxxxxxxxxx" : dt.Rows[0]["aws_secretkey"].ToString();
                        Globals.SNSAlerts = (dt.Rows[0]["sns_alerts"] == System.DBNull.Value) ? "No" : dt.Rows[0]["sns_alerts"].ToString();
                        Globals.Email = (dt.Rows[0]["email"] == System.DBNull.Value) ? "you@yourdomain.com" : dt.Rows[0]["email"].ToString();
                    }
                    else
                    {
                        Globals.AWSAccessCode = "xxxxxxxxxxxxx";
                        Globals.AWSSecretKey = "xxxxxxxxxxxxx";
                        Globals.SNSAlerts = "Nol";
                        Globals.Email = "you@yourdomain.com";
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AWSAccessCode = "xxxxxxxxxxxxx";
                Globals.AWSSecretKey = "xxxxxxxxxxxxx";
                Globals.SNSAlerts = "Nol";
                Globals.Email = "you@yourdomain.com";
                WriteToDebugLog("BindSettings", ex);
            }
        }
        /// <summary>
        /// Deleting before inserting keeps config at one row, which is all BindSettings reads. If
        /// the insert fails after the delete, the table is left empty and the next BindSettings
        /// takes its empty-table branch. Globals is not touched here, so BindSettings must run
        /// again before the new values are seen.
        /// </summary>
        public static void SetConfigSettings(string awsAccessCode, string awsSecretKey, string snsAlerts, string email)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                db.ExecuteSQL("DELETE FROM config");
                qry = "INSERT INTO config (aws_accesskey, aws_secretkey, sns_alerts, email)";
                qry += " VALUES ";
                qry += "('" + SqlText(awsAccessCode) + "','" + SqlText(awsSecretKey) + "','" + SqlText(snsAlerts) + "','" + SqlText(email) + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog("SetConfigSettings", ex);
            }
        }
        public static bool FileExists(string filePath)
        {
            if (File.Exists(filePath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool DirectoryExists(string filePath)
        {
            if (Directory.Exists(filePath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static string GetEmailAddy()
        {
            return Globals.Email;
        }
        /// <summary>
        /// The comparison ignores case, so Yes or YES also return true; any other text, including
        /// the fallback values BindSettings sets, returns false.
        /// </summary>
        public static bool ReceiveSNSAlerts()
        {
            if (Globals.SNSAlerts.ToLower() == "yes")
                return true;
            else
                return false;
        }
        /// <summary>
        /// The checks run in a fixed order and the first failure's message is returned:
        /// connectivity, then the Globals.Uploading flag, then existence of the path. A type other
        /// than file or directory only gets the first two checks and returns OK. A null type throws
        /// on ToLower.
        /// </summary>
        public static string CheckIt(string type, string filePath)
        {
            string result = "OK";
            if (!InternetConnection())
            {
                result = "Internet connection required";
                return result;
            }
            if (Globals.Uploading)
            {
                result = "Uploading already in process";
                return result;
            }
            switch (type.ToLower())
            {
                case "file":
                    if (!FileExists(filePath))
                    {
                        result = "That file does not exist";
                        return result;
                    }
                    break;
                case "directory":
                    if (!DirectoryExists(filePath))
                    {
                        result = "That directory does not exist";
                        return result;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns true as soon as a response stream to a fixed web address opens, without reading
        /// it. Any exception, such as a name lookup failure, timeout or HTTP error status, returns
        /// false. The calling thread blocks until the request answers or fails.
        /// </summary>
        public static bool InternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://www.google.com"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The log file name is the current time to the second in yyyyMMddHHmmss form, so calls
        /// within the same second append to one file and later calls start a new one. ErrDir is
        /// joined by plain concatenation, so it must end with a separator. Each call writes a block
        /// framed by a time header and a dashed line.
        /// </summary>
        public static void WriteToDebugLog(string message)
        {
            using (StreamWriter outfile = File.AppendText(ApplicationStorage.ErrDir + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt"))
            {
                outfile.WriteLine("-------------" + DateTime.Now.ToString("HH:mm:ss") + "-------------");
                outfile.WriteLine(message);
                outfile.WriteLine("----------------------------------");
                outfile.WriteLine("");
                outfile.Close();
            }
        }
        /// <summary>
        /// Same block layout as the one-argument overload, plus ex.ToString(), which adds the
        /// exception type, message and stack trace. Nothing here is caught, so a failure to write
        /// escapes from inside the caller's own catch block.
        /// </summary>
        public static void WriteToDebugLog(string message, Exception ex)
        {
            using (StreamWriter outfile = File.AppendText(ApplicationStorage.ErrDir + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt"))
            {
                outfile.WriteLine("-------------" + DateTime.Now.ToString("HH:mm:ss") + "-------------");
                outfile.WriteLine(message);
                outfile.WriteLine(ex.ToString());
                outfile.WriteLine("----------------------------------");
                outfile.WriteLine("");
                outfile.Close();
            }
        }
        /// <summary>
        /// Rows written here are what GetMessages reads back, with class_method shown as Job. A
        /// failure is logged with the statement text built so far rather than thrown.
        /// </summary>
        public static void AddToUserErrorList(string class_method, string description)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "INSERT INTO errors (class_method, description)";
                qry += " VALUES ";
                qry += "('" + SqlText(class_method) + "','" + description.Replace("'", "''") + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        public static bool IsValidEmail(string emailaddress)
        {
            Regex rx = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)$");
            var match = rx.Match(emailaddress);
            if (match.Success)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The pattern finds any character outside letters, digits, dot, underscore and hyphen, and
        /// a single such character makes the name invalid. my-vault_1.0 returns true and my vault
        /// returns false because of the space. An empty name contains no such character and returns
        /// true.
        /// </summary>
        public static bool IsValidVaultName(string vault)
        {
            Regex rx = new Regex("([^A-Za-z0-9._-])");
            var match = rx.Match(vault);
            if (match.Success)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Returns the text after the last backslash or slash. A path ending in one gives an empty
        /// string, and only a null path reaches the fallback.
        /// </summary>
        public static string JustFileName(string filePath)
        {
            try
            {
                // Splitting on both separators handles either style. C:\data\a.txt gives C:, data
                // and a.txt, and the last index, 2, returns a.txt.
                string[] temp = filePath.Split('\\', '/');
                int length = temp.Length - 1;
                return temp[length];
            }
            catch
            {
                return "file-uknown";
            }
        }
        /// <summary>
        /// SizeInBytes goes in as an unquoted number, and every text field passes through SqlText.
        /// date_created is not listed, so its value comes from the table; GetRequestQueue sorts by
        /// that column.
        /// </summary>
        public static void AddToQueue(QueueDetails x)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "INSERT INTO request_queue (job_id, topic_arn, archive_id, request_type, region, attribute1, vault, file_name, size_in_bytes, processed)";
                qry += " VALUES ";
                qry += "('" + SqlText(x.JobID) + "', '" + SqlText(x.TopicArn) + "', '" + SqlText(x.ArchiveID) + "', '" + SqlText(x.Type) + "',";
                qry += "'" + SqlText(x.Region) + "','" + SqlText(x.Attribute1) + "','" + SqlText(x.Vault) + "','" + SqlText(x.File) + "'," + x.SizeInBytes + ",'" + SqlText(x.Processed) + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Rows come back newest first. Each row is added to the untyped ArrayList as a boxed copy,
        /// so callers must cast back to QueueDetails. Null text columns become empty strings
        /// through DBNull's ToString, but a null date or size makes Convert throw. With no catch,
        /// that exception reaches the caller.
        /// </summary>
        public static ArrayList GetRequestQueue()
        {
            ArrayList wj_alist = new ArrayList();
            DB db = new DB();
            using (DataTable dt = db.GetDataSet("SELECT * FROM request_queue ORDER BY date_created DESC"))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // x is used without new, so every field of the struct must be assigned before
                    // Add compiles; a field added to QueueDetails must also be filled here. The
                    // same holds for the records built in the readers below.
                    QueueDetails x;
                    x.JobID = dr["job_id"].ToString();
                    x.Vault = dr["vault"].ToString();
                    x.CreationDate = Convert.ToDateTime(dr["date_created"]);
                    x.Region = dr["region"].ToString();
                    x.ArchiveID = dr["archive_id"].ToString();
                    x.Type = dr["request_type"].ToString();
                    x.TopicArn = dr["topic_arn"].ToString();
                    x.Attribute1 = dr["attribute1"].ToString();
                    x.Processed = dr["processed"].ToString();
                    x.File = dr["file_name"].ToString();
                    x.SizeInBytes = Convert.ToInt64(dr["size_in_bytes"]);
                    wj_alist.Add(x);
                }
            }
            return wj_alist;
        }
        /// <summary>
        /// archiveID is read from the response column, where LogUpload stores the archive id and
        /// LogUploadFailed stores FAILED. UploadID_MPU comes from mpu_upload_id, the column
        /// RemoveFailedUploads joins on.
        /// </summary>
        public static ArrayList GetUploadHistory()
        {
            ArrayList wj_alist = new ArrayList();
            DB db = new DB();
            using (DataTable dt = db.GetDataSet("SELECT * FROM uploads ORDER BY date_created DESC"))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    UploadHistory x;
                    x.jobID = Convert.ToInt32(dr["job_id"]);
                    x.fileName = dr["file_name"].ToString();
                    x.CreationDate = Convert.ToDateTime(dr["date_created"]);
                    x.VaultName = dr["vault"].ToString();
                    x.archiveID = dr["response"].ToString();
                    x.sizeInBytes = Convert.ToInt64(dr["size"]);
                    x.region = dr["region"].ToString();
                    x.originalPath = dr["original_path"].ToString();
                    x.deleted = dr["deleted"].ToString();
                    x.success = dr["success"].ToString();
                    x.UploadID_MPU = dr["mpu_upload_id"].ToString();
                    wj_alist.Add(x);
                }
            }
            return wj_alist;
        }
        /// <summary>
        /// There is no ORDER BY, so rows arrive in whatever order the query returns. Refer_response
        /// has no column and is set to an empty string only so the struct is fully assigned.
        /// </summary>
        public static ArrayList GetVaultDetails_req()
        {
            ArrayList wj_alist = new ArrayList();
            DB db = new DB();
            using (DataTable dt = db.GetDataSet("SELECT *  FROM vault_inventory"))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    VaultDetails_req x;
                    x.JobID = Convert.ToInt32(dr["job_id"]);
                    x.Vault = dr["vault"].ToString();
                    x.Region = dr["region"].ToString();
                    x.CreationDate = Convert.ToDateTime(dr["creation_date"]);
                    x.ArchiveID = dr["archive_id"].ToString();
                    x.SizeInBytes = Convert.ToInt64(dr["size"]);
                    x.Processed = dr["processed"].ToString();
                    x.ArchiveDescription = dr["archive_description"].ToString();
                    x.Refer_response = "";
                    wj_alist.Add(x);
                }
            }
            return wj_alist;
        }
        /// <summary>
        /// Reads back the rows AddToUserErrorList writes, newest first. RemovedMessages empties
        /// this list.
        /// </summary>
        public static ArrayList GetMessages()
        {
            ArrayList wj_alist = new ArrayList();
            DB db = new DB();
            using (DataTable dt = db.GetDataSet("SELECT * FROM errors ORDER BY date_created DESC"))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Messages x;
                    x.CreationDate = Convert.ToDateTime(dr["date_created"]);
                    x.Job = dr["class_method"].ToString();
                    x.Description = dr["description"].ToString();
                    wj_alist.Add(x);
                }
            }
            return wj_alist;
        }
        /// <summary>
        /// Inserts a request_queue row like AddToQueue but lists fewer columns, so file_name,
        /// size_in_bytes and processed take whatever the table supplies.
        /// </summary>
        public static void UpdateArchiveDelete(QueueDetails x)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "INSERT INTO request_queue (job_id, topic_arn, archive_id, request_type, region, attribute1, vault)";
                qry += " VALUES ";
                qry += "('" + SqlText(x.JobID) + "', '" + SqlText(x.TopicArn) + "', '" + SqlText(x.ArchiveID) + "', '" + SqlText(x.Type) + "',";
                qry += "'" + SqlText(x.Region) + "','" + SqlText(x.Attribute1) + "','" + SqlText(x.Vault) + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Matches exact, case-sensitive codes and returns an empty string for any other value.
        /// eu-west-1 gives EU (Ireland). DecodeLongRegion is the inverse over the same five
        /// regions, so adding a region means adding it to both.
        /// </summary>
        public static string DecodeShortRegion(string region)
        {
            string returnRegion = string.Empty;
            switch(region)
            {
                case "us-west-1":
                    returnRegion = "US West (Northern California)";
                    break;
                case "us-west-2":
                    returnRegion = "US West (Oregon)";
                    break;
                case "us-east-1":
                    returnRegion = "US East (Northern Virginia)";
                    break;
                case "eu-west-1":
                    returnRegion = "EU (Ireland)";
                    break;
                case "ap-northeast-1":
                    returnRegion = "Asia Pacific (Tokyo)";
                    break;
            }
            return returnRegion;
        }
        public static string DecodeLongRegion(string region)
        {
            string returnRegion = string.Empty;
            switch (region)
            {
                case "US West (Northern California)":
                    returnRegion = "us-west-1";
                    break;
                case "US West (Oregon)":
                    returnRegion = "us-west-2";
                    break;
                case "US East (Northern Virginia)":
                    returnRegion = "us-east-1";
                    break;
                case "EU (Ireland)":
                    returnRegion = "eu-west-1";
                    break;
                case "Asia Pacific (Tokyo)":
                    returnRegion = "ap-northeast-1";
                    break;
            }
            return returnRegion;
        }
        /// <summary>
        /// Runs without a catch, so a database error reaches the caller.
        /// </summary>
        public static void ClearOldInventoryResults(string vault, string region)
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM vault_inventory WHERE vault = '" + SqlText(vault) + "'");

        }
        /// <summary>
        /// The queue entry's JobID is stored in the response column of vault_history.
        /// </summary>
        public static void LogVaultAction(QueueDetails x)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "INSERT INTO vault_history (request_type, response, vault, region)";
                qry += " VALUES ";
                qry += "('" + SqlText(x.Type) + "','" + SqlText(x.JobID) + "','" + SqlText(x.Vault) + "','" + SqlText(x.Region) + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Hashes the whole file with SHA-256. The 32 result bytes become 64 uppercase hex
        /// characters once BitConverter's dashes are removed, so 0A-1B becomes 0A1B. A missing or
        /// locked file throws to the caller.
        /// </summary>
        public static string GetChecksum(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                var sha = new SHA256Managed();
                byte[] checksum = sha.ComputeHash(stream);
                return BitConverter.ToString(checksum).Replace("-", String.Empty);
            }
        }
        /// <summary>
        /// Matches on the bare file name plus the exact byte size among rows marked deleted = 'N',
        /// so a same-named, same-sized file from another folder also counts as uploaded. A query
        /// failure is logged and returns false, which reads as not uploaded.
        /// </summary>
        public static bool UploadedBefore(string fileName, long size)
        {
            bool result = false;
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "SELECT COUNT(0) counter FROM uploads WHERE file_name = '" + SqlText(fileName) + "' ";
                qry += "AND size = " + size + " AND deleted = 'N'";
                using (DataTable dtResults = db.GetDataSet(qry))
                {
                    int count = Convert.ToInt32(dtResults.Rows[0]["counter"]);
                    result = (count == 0) ? false : true;
                }
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
            return result;
        }
        /// <summary>
        /// Returns only original_path, which LogUpload fills with the directory part: C:\data for
        /// C:\data\a.txt. An unknown jobID gives no rows, so Rows[0] throws; the catch logs it and
        /// the method returns an empty string.
        /// </summary>
        public static string GetUploadFullPath(int jobID)
        {
            string result = string.Empty;
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "SELECT original_path, file_name FROM uploads WHERE job_id = " + jobID;
                using (DataTable dtResults = db.GetDataSet(qry))
                {
                    result = dtResults.Rows[0]["original_path"].ToString();
                }
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
            return result;
        }
        /// <summary>
        /// Returns the part checksums in the seq order LogMPUParts recorded them. An unknown upload
        /// id gives an empty list. There is no catch.
        /// </summary>
        public static List<string> GetParts_MPU(string uploadID)
        {
            List<string> returnData = new List<string>();
            DB db = new DB();
            using (DataTable dtResults = db.GetDataSet("SELECT checksum FROM mpu_parts WHERE upload_id = '" + SqlText(uploadID) + "' ORDER BY seq"))
            {
                foreach (DataRow dr in dtResults.Rows)
                {
                    returnData.Add(dr["checksum"].ToString());
                }
            }
            return returnData;
        }
        /// <summary>
        /// Clearing the table first keeps at most one schedule row, the only row GetSchedule and
        /// BindSchedule read. The static Schedule holder is not updated here, and if the insert
        /// fails after the delete, no schedule remains.
        /// </summary>
        public static void AddSchedule(string directory, string time, string vault, string region)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                db.ExecuteSQL("DELETE FROM simple_schedule");
                qry = "INSERT INTO simple_schedule (directory, time, vault, region)";
                qry += " VALUES ";
                qry += "('" + SqlText(directory) + "','" + SqlText(time) + "','" + SqlText(vault) + "','" + SqlText(region) + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Enabled is set to N only after the delete succeeds; on failure the flag keeps its
        /// previous value.
        /// </summary>
        public static void DeleteSchedule()
        {
            DB db = new DB();
            try
            {
                db.ExecuteSQL("DELETE FROM simple_schedule");
                Schedule.Enabled = "N";
            }
            catch (Exception ex)
            {
                WriteToDebugLog("DeleteSchedule", ex);
            }
        }
        /// <summary>
        /// Fills both the returned object and the static Schedule holder from the first row.
        /// LastRun is left as constructed when last_run is null. With no row, or on a failure,
        /// Enabled becomes N and the object is returned with whatever fields were set before that
        /// point.
        /// </summary>
        public static schedule GetSchedule()
        {
            DB db = new DB();
            schedule post;
            post = new schedule();
            try
            {
                using (DataTable dt = db.GetDataSet("SELECT * FROM simple_schedule"))
                {
                    if (dt.Rows.Count != 0)
                    {
                        post.Time = dt.Rows[0]["time"].ToString();
                        post.Directory = dt.Rows[0]["directory"].ToString();
                        post.Vault = dt.Rows[0]["vault"].ToString();
                        post.Region = dt.Rows[0]["region"].ToString();
                        if (!System.DBNull.Value.Equals(dt.Rows[0]["last_run"]))
                            post.LastRun = Convert.ToDateTime(dt.Rows[0]["last_run"]);
                        post.CreationDate = Convert.ToDateTime(dt.Rows[0]["date_created"]);
                        Schedule.Enabled = "Y";
                        Schedule.Time = dt.Rows[0]["time"].ToString();
                        Schedule.Directory = dt.Rows[0]["directory"].ToString();
                        Schedule.Region = dt.Rows[0]["region"].ToString();
                        Schedule.Vault = dt.Rows[0]["vault"].ToString();
                        if (!System.DBNull.Value.Equals(dt.Rows[0]["last_run"]))
                            Schedule.LastRun = dt.Rows[0]["last_run"].ToString();
                    }
                    else
                    {
                        Schedule.Enabled = "N";
                    }
                }
            }
            catch (Exception ex)
            {
                Schedule.Enabled = "N";
                WriteToDebugLog("GetSchedule", ex);
            }
            return post;
        }
        /// <summary>
        /// Sets the same Schedule fields as GetSchedule without building a return object, so a
        /// change to how a schedule row is read must be made in both.
        /// </summary>
        public static void BindSchedule()
        {
            DB db = new DB();
            try
            {
                using (DataTable dt = db.GetDataSet("SELECT * FROM simple_schedule"))
                {
                    if (dt.Rows.Count != 0)
                    {
                        Schedule.Enabled = "Y";
                        Schedule.Time = dt.Rows[0]["time"].ToString();
                        Schedule.Directory = dt.Rows[0]["directory"].ToString();
                        Schedule.Region = dt.Rows[0]["region"].ToString();
                        Schedule.Vault = dt.Rows[0]["vault"].ToString();
                        if (!System.DBNull.Value.Equals(dt.Rows[0]["last_run"]))
                            Schedule.LastRun = dt.Rows[0]["last_run"].ToString();
                    }
                    else
                    {
                        Schedule.Enabled = "N";
                    }
                }
            }
            catch (Exception ex)
            {
                Schedule.Enabled = "N";
                WriteToDebugLog("BindSchedule", ex);
            }
        }
        /// <summary>
        /// The update has no WHERE clause, so every schedule row is stamped with the database's
        /// current time; AddSchedule keeps that to one row.
        /// </summary>
        public static void UpdateLastRun()
        {
            DB db = new DB();
            try
            {
                db.ExecuteSQL("UPDATE simple_schedule SET last_run = GETDATE()");
            }
            catch (Exception ex)
            {
                WriteToDebugLog("UpdateLastRun", ex);
            }
        }
        /// <summary>
        /// Both last_run and the current date are converted with style 101 to the same
        /// eight-character width before comparing. Any matching row returns its Y. No match returns
        /// N, and a failed query returns Y, the same answer as a run already recorded.
        /// </summary>
        public static string RanToday()
        {
            string result = "N";
            string qry = @"SELECT 'Y' AS status
                            FROM simple_schedule
                            WHERE CONVERT(NCHAR(8),last_run,101) = CONVERT(NCHAR(8),GETDATE(),101)";
            DB db = new DB();
            try
            {
                using (DataTable dt = db.GetDataSet(qry))
                {
                    if (dt.Rows.Count > 0)
                    {
                        result = dt.Rows[0]["status"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                result = "Y";
                WriteToDebugLog("RanToday", ex);
            }
            return result;
        }
        /// <summary>
        /// Empties vault_inventory for every vault. Like the Remove methods below, it has no catch.
        /// </summary>
        public static void RemoveOldInventoryRequests()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM vault_inventory");
        }
        /// <summary>
        /// Only rows marked deleted = 'Y' go; rows with any other value stay.
        /// </summary>
        public static void RemoveDeletedUploads()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM uploads WHERE deleted = 'Y'");
        }
        /// <summary>
        /// Removes queue rows marked processed; unprocessed ones are left for
        /// RemovedExpiredRequests.
        /// </summary>
        public static void RemovedProcessedJobs()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM request_queue WHERE processed = 'Y'");
        }
        /// <summary>
        /// Removes every uploads row whatever its state, including the rows UploadedBefore checks
        /// for duplicates.
        /// </summary>
        public static void RemovedUploadHistory()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM uploads");
        }
        /// <summary>
        /// Subtracting 2 from GETDATE() moves back two days, so only unprocessed requests created
        /// more than two days ago are removed.
        /// </summary>
        public static void RemovedExpiredRequests()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM request_queue WHERE processed = 'N' AND date_created < GETDATE() - 2");
        }
        /// <summary>
        /// Empties the errors table, so GetMessages returns nothing afterwards.
        /// </summary>
        public static void RemovedMessages()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM errors");
        }
        /// <summary>
        /// Targets rows whose response begins with Running and that were created more than three
        /// days ago.
        /// </summary>
        public static void RemoveOldRunningUploads()
        {
            DB db = new DB();
            db.ExecuteSQL("DELETE FROM uploads WHERE response LIKE 'Running%' AND date_created < GETDATE() - 3");
        }
        /// <summary>
        /// The first two statements remove the multipart parts and headers of uploads marked
        /// FAILED, finding them through those uploads rows while the rows still exist.
        /// </summary>
        public static void RemoveFailedUploads()
        {
            DB db = new DB();
            db.ExecuteSQL(@"DELETE FROM mpu_parts WHERE upload_id IN 
                                (SELECT mpu_upload_id FROM uploads
                                 WHERE response = 'FAILED'
                                 AND mpu_upload_id IS NOT NULL)");
            db.ExecuteSQL(@"DELETE FROM mpu_uploads WHERE upload_id IN 
                                (SELECT mpu_upload_id FROM uploads
                                 WHERE response = 'FAILED'
                                 AND mpu_upload_id IS NOT NULL)");
            // These two passes keep an mpu_uploads or mpu_parts row only if some uploads row
            // carries its id. The IS NOT NULL filter is required because NOT IN against a list
            // containing NULL matches no row, which would make both deletes do nothing.
            db.ExecuteSQL(@"DELETE FROM mpu_parts WHERE upload_id NOT IN (SELECT mpu_upload_id FROM uploads WHERE mpu_upload_id IS NOT NULL)");
            db.ExecuteSQL(@"DELETE FROM mpu_uploads WHERE upload_id NOT IN (SELECT mpu_upload_id FROM uploads WHERE mpu_upload_id IS NOT NULL)");
            // The FAILED uploads rows are deleted last, after the statements whose subqueries read
            // them.
            db.ExecuteSQL(@"DELETE FROM uploads WHERE response = 'FAILED'");
        }
        /// <summary>
        /// FileInfo.Length is read before the try, so a missing file throws to the caller and
        /// nothing is logged. The archive id goes into the response column, and the path is split
        /// as in JustFileName: C:\data\a.txt stores a.txt as file_name and C:\data as
        /// original_path.
        /// </summary>
        public static void LogUpload(string vaultName, string fileName, string archiveID, string region)
        {
            DB db = new DB();
            string qry = string.Empty;
            FileInfo fi = new FileInfo(fileName);
            long filesize = fi.Length;
            try
            {
                string[] temp = fileName.Split('\\', '/');
                int lastIndex = temp.Length - 1;
                string just_name = temp[lastIndex];
                string just_path = Path.GetDirectoryName(fileName);
                qry = "INSERT INTO uploads (file_name, response, vault, description, size, region, original_path)";
                qry += " VALUES ";
                qry += "('" + SqlText(just_name) + "', '" + SqlText(archiveID) + "', '" + vaultName.Replace("'","''") + "','',";
                qry += filesize + ",";
                qry += "'" + SqlText(region) + "','" + SqlText(just_path) + "')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Writes the same row shape as LogUpload, but with response set to FAILED and success set
        /// to N. The FAILED value is what RemoveFailedUploads selects on.
        /// </summary>
        public static void LogUploadFailed(string vaultName, string fileName, string region)
        {
            DB db = new DB();
            string qry = string.Empty;
            FileInfo fi = new FileInfo(fileName);
            long filesize = fi.Length;
            try
            {
                string[] temp = fileName.Split('\\', '/');
                int lastIndex = temp.Length - 1;
                string just_name = temp[lastIndex];
                string just_path = Path.GetDirectoryName(fileName);
                qry = "INSERT INTO uploads (file_name, response, vault, description, size, region, original_path, success)";
                qry += " VALUES ";
                qry += "('" + SqlText(just_name) + "', 'FAILED', '" + vaultName.Replace("'", "''") + "','',";
                qry += filesize + ",";
                qry += "'" + SqlText(region) + "','" + SqlText(just_path) + "','N')";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Starts the mpu_uploads record keyed by the upload id. The file size is read outside the
        /// try, so a missing file throws before any insert.
        /// </summary>
        public static void LogMPUStart(string uploadID, string fileName, string vault, string region)
        {
            DB db = new DB();
            string qry = string.Empty;
            FileInfo fi = new FileInfo(fileName);
            long filesize = fi.Length;
            try
            {
                string[] temp = fileName.Split('\\', '/');
                int lastIndex = temp.Length - 1;
                string just_name = temp[lastIndex];
                string just_path = Path.GetDirectoryName(fileName);
                qry = "INSERT INTO mpu_uploads (upload_id, file_name, vault, region, path, size)";
                qry += " VALUES ";
                qry += "('" + SqlText(uploadID) + "', '" + SqlText(just_name) + "', '" + vault.Replace("'", "''") + "','" + SqlText(region) + "','" + SqlText(just_path) + "'," + filesize + ")";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// seq sets the order in which GetParts_MPU returns checksums. currentPosition is stored as
        /// a plain number.
        /// </summary>
        public static void LogMPUParts(string uploadID, string checksum, long currentPosition, int seq)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "INSERT INTO mpu_parts (upload_id, checksum, current_position, seq)";
                qry += " VALUES ";
                qry += "('" + SqlText(uploadID) + "','" + SqlText(checksum) + "'," + currentPosition+ "," + seq + ")";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Marks the multipart record with success Y and stores the archive id. An upload id with
        /// no row updates nothing and raises no error.
        /// </summary>
        public static void FinalizeMPU(string uploadID, string archiveID)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "UPDATE mpu_uploads SET success = 'Y',";
                qry += " archive_id = '" + SqlText(archiveID) + "'";
                qry += "WHERE upload_id = '" + SqlText(uploadID) + "'";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Sets success to E and leaves archive_id as it was.
        /// </summary>
        public static void LogErrorMPU(string uploadID)
        {
            DB db = new DB();
            string qry = string.Empty;
            try
            {
                qry = "UPDATE mpu_uploads SET success = 'E' ";
                qry += "WHERE upload_id = '" + SqlText(uploadID) + "'";
                db.ExecuteSQL(qry);
            }
            catch (Exception ex)
            {
                WriteToDebugLog(qry, ex);
            }
        }
        /// <summary>
        /// Returns the full paths of all non-hidden files under x, walking depth first so each
        /// directory's files come before those of its subdirectories.
        /// </summary>
        public static ArrayList DirectoryPull(string x)
        {
            ArrayList r_alist = new ArrayList();
            System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(x);
            System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(x);
            WalkDirectoryTree(directoryInfo,ref r_alist);
            return r_alist;
        }
        /// <summary>
        /// If GetFiles fails, the error is logged and that directory's subdirectories are skipped
        /// as well, because the recursion sits inside the files != null block. GetDirectories has
        /// no catch, so a failure there ends the whole walk with an exception.
        /// </summary>
        static void WalkDirectoryTree(System.IO.DirectoryInfo root, ref ArrayList z)
        {
            System.IO.FileInfo[] files = null;
            System.IO.DirectoryInfo[] subDirs = null;
            try
            {
                files = root.GetFiles("*.*");
            }
            catch (Exception ex)
            {
                WriteToDebugLog("ConstClass.WalkDirectoryTree", ex);
            }
            if (files != null)
            {
                foreach (System.IO.FileInfo fi in files)
                {
                    // With attributes Hidden | Archive, masking with Hidden leaves Hidden and the
                    // file is skipped. The test applies to files only, so hidden folders are still
                    // entered.
                    bool is_hidden = (File.GetAttributes(fi.FullName) & FileAttributes.Hidden) == FileAttributes.Hidden;
                    if (is_hidden == false)
                        z.Add(fi.FullName);
                }
                subDirs = root.GetDirectories();
                foreach (System.IO.DirectoryInfo dirInfo in subDirs)
                {
                    WalkDirectoryTree(dirInfo, ref z);
                }
            }
        }
    }
}
