/*
 * Declares the delegates and plain data structs shared across the program. In the code shown,
 * AWSUploaderMPU uses two of them: it raises ProgressUpdateMPU through its RaiseUpdate event, and
 * GetListParts returns boxed ListParts values. The other structs are plain field groups whose use
 * lies elsewhere, and none of them holds logic.
 */
using System;

namespace AWSGlacier
{
    public delegate void ProgressChangeDelegate(double Percentage);
    public delegate void ProgressUpdate(int percentage);
    /// <summary>
    /// AWSUploaderMPU passes the current part's percent done, the file's total part count, the
    /// zero-based index of the part being sent, and the bare file name.
    /// </summary>
    public delegate void ProgressUpdateMPU(int percentage, int totalParts, int seq, String fileName);

    public struct Messages
    {
        public DateTime CreationDate;
        public string Job;
        public string Description;
    }

    public struct QueueDetails
    {
        public string JobID;
        public string Vault;
        public DateTime CreationDate;
        public string Type;
        public string TopicArn;
        public string Region;
        public string ArchiveID;
        public string Attribute1;
        public string Processed;
        public string File;
        public long SizeInBytes;
    }

    public struct InventoryRequests
    {
        public int JobID;
        public string VaultName;
        public DateTime CreationDate;
        public string Processed;
        public string AWS_response;
    }

    public struct VaultDetails
    {
        public string VaultName;
        public DateTime CreationDate;
        public Int64 NumberOfArchives;
        public long sizeInBytes;
        public DateTime LastInventoryDate;
        public string Region;
    }

    /// <summary>
    /// UploadID_MPU has the same role as the mpu_upload_id column that AWSUploaderMPU fills when it
    /// inserts an uploads row.
    /// </summary>
    public struct UploadHistory
    {
        public int jobID;
        public string fileName;
        public string VaultName;
        public DateTime CreationDate;
        public long sizeInBytes;
        public string archiveID;
        public string region;
        public string originalPath;
        public string deleted;
        public string success;
        public string UploadID_MPU;
    }

    /// <summary>
    /// JobID and UploadID_MPU correspond to the uploads row identity and multipart upload id that
    /// AWSUploaderMPU uses when resuming.
    /// </summary>
    public struct ArchiveToRequest
    {
        public string ArchiveID;
        public string Vault;
        public string FileName;
        public string Region;
        public long Size;
        public string Deleted;
        public string success;
        public string fullPath;
        public int JobID;
        public string UploadID_MPU;
    }

    /// <summary>
    /// Holds the three values the AWSUploaderMPU constructor takes: the vault, the file path and
    /// the region display name.
    /// </summary>
    public struct UploadDetails
    {
        public string Vault;
        public string FilePath;
        public string Region;
    }

    public struct VaultDetails_req
    {
        public int JobID;
        public string ArchiveDescription;
        public string Vault;
        public string Region;
        public DateTime CreationDate;
        public long SizeInBytes;
        public string ArchiveID;
        public string Processed;
        public string Refer_response;
    }

    public struct schedule
    {
        public string Directory;
        public string Time;
        public DateTime LastRun;
        public DateTime CreationDate;
        public string Run;
        public string Vault;
        public string Region;
    }

    /// <summary>
    /// One part of a multipart upload as listed by the service. If the listing fails, RangeInBytes
    /// and SHA256TreeHash hold a notice and an error message instead.
    /// </summary>
    public struct ListParts
    {
        public string UploadId;
        public string RangeInBytes;
        public string SHA256TreeHash;
    }
}
