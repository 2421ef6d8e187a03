// Stands in for the AWS SDK and the Glacier/SNS service: the Glacier request, response and result
// shapes that the program uses.
using System;
using System.Collections.Generic;
using System.IO;
using Amazon.Runtime;

namespace Amazon.Glacier.Model
{
    // Vaults

    public class CreateVaultRequest
    {
        public string VaultName { get; set; }
    }

    public class CreateVaultResponse
    {
        public CreateVaultResult CreateVaultResult { get; set; }
    }

    public class CreateVaultResult
    {
        /// <summary>The vault's path, "/-/vaults/NAME".</summary>
        public string Location { get; set; }
    }

    public class DeleteVaultRequest
    {
        public string VaultName { get; set; }
    }

    public class DeleteVaultResponse
    {
    }

    public class ListVaultsRequest
    {
    }

    public class ListVaultsResponse
    {
        public ListVaultsResult ListVaultsResult { get; set; }
    }

    public class ListVaultsResult
    {
        public List<DescribeVaultOutput> VaultList { get; set; }
    }

    public class DescribeVaultOutput
    {
        public string VaultName { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>DateTime.MinValue when no inventory job has been run on the vault.</summary>
        public DateTime LastInventoryDate { get; set; }
        public long NumberOfArchives { get; set; }
        public long SizeInBytes { get; set; }
    }

    // Vault notifications

    public class VaultNotificationConfig
    {
        public List<string> Events { get; set; }
        public string SNSTopic { get; set; }
    }

    public class SetVaultNotificationsRequest
    {
        public string VaultName { get; set; }
        public VaultNotificationConfig VaultNotificationConfig { get; set; }
    }

    public class SetVaultNotificationsResponse
    {
    }

    public class GetVaultNotificationsRequest
    {
        public string VaultName { get; set; }
    }

    public class GetVaultNotificationsResponse
    {
        public GetVaultNotificationsResult GetVaultNotificationsResult { get; set; }
    }

    public class GetVaultNotificationsResult
    {
        public VaultNotificationConfig VaultNotificationConfig { get; set; }
    }

    public class DeleteVaultNotificationsRequest
    {
        public string VaultName { get; set; }
    }

    public class DeleteVaultNotificationsResponse
    {
    }

    // Archives

    public class DeleteArchiveRequest
    {
        public string VaultName { get; set; }
        public string ArchiveId { get; set; }
    }

    public class DeleteArchiveResponse
    {
    }

    // Jobs

    public class JobParameters
    {
        /// <summary>"inventory-retrieval" or "archive-retrieval".</summary>
        public string Type { get; set; }
        public string ArchiveId { get; set; }
        public string Description { get; set; }
        public string SNSTopic { get; set; }
    }

    public class InitiateJobRequest
    {
        public string VaultName { get; set; }
        public JobParameters JobParameters { get; set; }
    }

    public class InitiateJobResponse
    {
        public InitiateJobResult InitiateJobResult { get; set; }
    }

    public class InitiateJobResult
    {
        public string JobId { get; set; }
    }

    public class GetJobOutputRequest
    {
        public string VaultName { get; set; }
        public string JobId { get; set; }
    }

    public class GetJobOutputResponse
    {
        public GetJobOutputResult GetJobOutputResult { get; set; }
    }

    public class GetJobOutputResult
    {
        /// <summary>The inventory JSON or the archive's bytes; the reader disposes it.</summary>
        public Stream Body { get; set; }
    }

    // Multipart uploads

    public class InitiateMultipartUploadRequest
    {
        public string VaultName { get; set; }
        public long PartSize { get; set; }
        public string ArchiveDescription { get; set; }
    }

    public class InitiateMultipartUploadResponse
    {
        public InitiateMultipartUploadResult InitiateMultipartUploadResult { get; set; }
    }

    public class InitiateMultipartUploadResult
    {
        public string UploadId { get; set; }
    }

    public class UploadMultipartPartRequest
    {
        public string VaultName { get; set; }
        public string UploadId { get; set; }
        /// <summary>Read from its current position to the end; left open for the caller.</summary>
        public Stream Body { get; set; }
        /// <summary>Tree hash of the body, lower- or upper-case hex.</summary>
        public string Checksum { get; set; }

        internal long? RangeStart { get; private set; }
        internal long? RangeEnd { get; private set; }

        /// <summary>The part's place in the archive, first and last byte (inclusive).</summary>
        public void SetRange(long start, long end)
        {
            RangeStart = start;
            RangeEnd = end;
        }

        public event EventHandler<StreamTransferProgressArgs> StreamTransferProgress;

        internal EventHandler<StreamTransferProgressArgs> ProgressHandler
        {
            get { return StreamTransferProgress; }
        }
    }

    public class UploadMultipartPartResponse
    {
    }

    public class ListPartsRequest
    {
        public string VaultName { get; set; }
        public string UploadId { get; set; }
        /// <summary>Where the page starts: the Marker of the page before, or null for the first.</summary>
        public string Marker { get; set; }
    }

    public class ListPartsResponse
    {
        public ListPartsResult ListPartsResult { get; set; }
    }

    public class ListPartsResult
    {
        public List<PartListElement> Parts { get; set; }
        /// <summary>Where the next page starts; null on the last page.</summary>
        public string Marker { get; set; }
    }

    public class PartListElement
    {
        /// <summary>"start-end", inclusive, as SetRange got it.</summary>
        public string RangeInBytes { get; set; }
        public string SHA256TreeHash { get; set; }
    }

    public class CompleteMultipartUploadRequest
    {
        public string VaultName { get; set; }
        public string UploadId { get; set; }
        /// <summary>The whole archive's size in bytes, as decimal text.</summary>
        public string ArchiveSize { get; set; }
        /// <summary>Tree hash of the part hashes in range order.</summary>
        public string Checksum { get; set; }
    }

    public class CompleteMultipartUploadResponse
    {
        public CompleteMultipartUploadResult CompleteMultipartUploadResult { get; set; }
    }

    public class CompleteMultipartUploadResult
    {
        public string ArchiveId { get; set; }
    }
}
