// Stands in for the AWS SDK and the Glacier/SNS service: the Glacier client, which does the
// service's work itself on the folder described in StandInStore.cs, plus the SDK's tree hash and
// part helpers and the single-call transfer manager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Amazon.Glacier.Model;
using Amazon.Runtime;
using Amazon.StandIn;
using Newtonsoft.Json;

namespace Amazon.Glacier
{
    public interface AmazonGlacier : IDisposable
    {
        CreateVaultResponse CreateVault(CreateVaultRequest request);
        DeleteVaultResponse DeleteVault(DeleteVaultRequest request);
        ListVaultsResponse ListVaults(ListVaultsRequest request);
        DeleteArchiveResponse DeleteArchive(DeleteArchiveRequest request);
        InitiateJobResponse InitiateJob(InitiateJobRequest request);
        GetJobOutputResponse GetJobOutput(GetJobOutputRequest request);
        InitiateMultipartUploadResponse InitiateMultipartUpload(InitiateMultipartUploadRequest request);
        UploadMultipartPartResponse UploadMultipartPart(UploadMultipartPartRequest request);
        ListPartsResponse ListParts(ListPartsRequest request);
        CompleteMultipartUploadResponse CompleteMultipartUpload(CompleteMultipartUploadRequest request);
        SetVaultNotificationsResponse SetVaultNotifications(SetVaultNotificationsRequest request);
        GetVaultNotificationsResponse GetVaultNotifications(GetVaultNotificationsRequest request);
        DeleteVaultNotificationsResponse DeleteVaultNotifications(DeleteVaultNotificationsRequest request);
    }

    public class AmazonGlacierException : AmazonServiceException
    {
        public AmazonGlacierException(string message) : base(message)
        {
        }
    }

    public class AmazonGlacierClient : AmazonGlacier
    {
        private const long MiB = 1024 * 1024;
        private static readonly Regex VaultNamePattern = new Regex("^[A-Za-z0-9_.-]{1,255}$");

        private readonly StandInStore _store;

        public AmazonGlacierClient(AWSCredentials credentials, RegionEndpoint region)
        {
            _store = new StandInStore(region);
        }

        // ---- vaults

        public CreateVaultResponse CreateVault(CreateVaultRequest request)
        {
            string name = request.VaultName;
            string dir = VaultDir(name);
            _store.Locked(() =>
            {
                string path = Path.Combine(dir, "vault.json");
                if (!File.Exists(path))
                    StandInStore.Write(path, new VaultRecord { VaultName = name, CreationDate = StandInStore.UtcNowSeconds() });
            });
            return new CreateVaultResponse { CreateVaultResult = new CreateVaultResult { Location = "/-/vaults/" + name } };
        }

        public DeleteVaultResponse DeleteVault(DeleteVaultRequest request)
        {
            _store.Locked(() =>
            {
                string dir;
                ReadVault(request.VaultName, out dir);
                int archives = ReadArchives(dir).Count;
                if (archives > 0)
                    throw Fail("Vault {0} is not empty: it holds {1} archive(s).", request.VaultName, archives);
                Directory.Delete(dir, true);
            });
            return new DeleteVaultResponse();
        }

        public ListVaultsResponse ListVaults(ListVaultsRequest request)
        {
            List<DescribeVaultOutput> list = _store.Locked(() =>
            {
                var vaults = new List<DescribeVaultOutput>();
                string glacierDir = Path.Combine(_store.RegionDir, "glacier");
                if (!Directory.Exists(glacierDir))
                    return vaults;
                foreach (string dir in Directory.GetDirectories(glacierDir))
                {
                    string path = Path.Combine(dir, "vault.json");
                    if (!File.Exists(path))
                        continue;
                    VaultRecord vault = StandInStore.Read<VaultRecord>(path);
                    List<ArchiveRecord> archives = ReadArchives(dir);
                    vaults.Add(new DescribeVaultOutput
                    {
                        VaultName = vault.VaultName,
                        CreationDate = vault.CreationDate,
                        LastInventoryDate = vault.LastInventoryDate ?? DateTime.MinValue,
                        NumberOfArchives = archives.Count,
                        SizeInBytes = archives.Sum(a => a.Size)
                    });
                }
                return vaults.OrderBy(v => v.VaultName, StringComparer.Ordinal).ToList();
            });
            return new ListVaultsResponse { ListVaultsResult = new ListVaultsResult { VaultList = list } };
        }

        // ---- vault notifications

        public SetVaultNotificationsResponse SetVaultNotifications(SetVaultNotificationsRequest request)
        {
            VaultNotificationConfig config = request.VaultNotificationConfig;
            if (config == null)
                throw Fail("A notification configuration is required.");
            _store.Locked(() =>
            {
                string dir;
                VaultRecord vault = ReadVault(request.VaultName, out dir);
                vault.Notifications = Copy(config);
                StandInStore.Write(Path.Combine(dir, "vault.json"), vault);
            });
            return new SetVaultNotificationsResponse();
        }

        public GetVaultNotificationsResponse GetVaultNotifications(GetVaultNotificationsRequest request)
        {
            VaultNotificationConfig config = _store.Locked(() =>
            {
                string dir;
                VaultRecord vault = ReadVault(request.VaultName, out dir);
                if (vault.Notifications == null)
                    throw Fail("Vault {0} has no notification configuration.", request.VaultName);
                return Copy(vault.Notifications);
            });
            return new GetVaultNotificationsResponse
            {
                GetVaultNotificationsResult = new GetVaultNotificationsResult { VaultNotificationConfig = config }
            };
        }

        public DeleteVaultNotificationsResponse DeleteVaultNotifications(DeleteVaultNotificationsRequest request)
        {
            _store.Locked(() =>
            {
                string dir;
                VaultRecord vault = ReadVault(request.VaultName, out dir);
                vault.Notifications = null;
                StandInStore.Write(Path.Combine(dir, "vault.json"), vault);
            });
            return new DeleteVaultNotificationsResponse();
        }

        // ---- archives

        public DeleteArchiveResponse DeleteArchive(DeleteArchiveRequest request)
        {
            _store.Locked(() =>
            {
                string dir;
                ReadVault(request.VaultName, out dir);
                string data = ArchiveFile(dir, request.ArchiveId, ".data");
                File.Delete(Path.ChangeExtension(data, ".json"));
                File.Delete(data);
            });
            return new DeleteArchiveResponse();
        }

        /// <summary>Single-call upload of a whole file (used by the transfer manager).</summary>
        internal string UploadArchive(string vaultName, string description, string filePath,
            object sender, EventHandler<StreamTransferProgressArgs> progress)
        {
            string unused;
            _store.Locked(() => ReadVault(vaultName, out unused));
            string tmp;
            long length;
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                tmp = _store.Receive(file, sender, progress, out length);
            try
            {
                string hash = HashFile(tmp);
                return _store.Locked(() =>
                {
                    string dir;
                    ReadVault(vaultName, out dir);
                    return AddArchive(dir, tmp, length, hash, description);
                });
            }
            finally
            {
                File.Delete(tmp);
            }
        }

        // ---- jobs

        public InitiateJobResponse InitiateJob(InitiateJobRequest request)
        {
            JobParameters p = request.JobParameters;
            if (p == null)
                throw Fail("Job parameters are required.");
            string jobId = _store.Locked(() =>
            {
                string dir;
                VaultRecord vault = ReadVault(request.VaultName, out dir);
                DateTime now = StandInStore.UtcNowSeconds();
                var job = new JobRecord
                {
                    JobId = StandInStore.NewId(),
                    Action = p.Type,
                    Description = p.Description,
                    SNSTopic = p.SNSTopic,
                    CreationDate = now
                };
                if (p.Type == "inventory-retrieval")
                {
                    job.Inventory = InventoryJson(vault, dir, now);
                    vault.LastInventoryDate = now;
                    StandInStore.Write(Path.Combine(dir, "vault.json"), vault);
                }
                else if (p.Type == "archive-retrieval")
                {
                    ArchiveFile(dir, p.ArchiveId, ".json");
                    job.ArchiveId = p.ArchiveId;
                }
                else
                {
                    throw Fail("Unknown job type '{0}': use inventory-retrieval or archive-retrieval.", p.Type);
                }
                StandInStore.Write(Path.Combine(dir, "jobs", job.JobId + ".json"), job);
                return job.JobId;
            });
            return new InitiateJobResponse { InitiateJobResult = new InitiateJobResult { JobId = jobId } };
        }

        public GetJobOutputResponse GetJobOutput(GetJobOutputRequest request)
        {
            Stream body = _store.Locked<Stream>(() =>
            {
                string dir;
                ReadVault(request.VaultName, out dir);
                string path = Path.Combine(dir, "jobs", request.JobId + ".json");
                if (!File.Exists(path))
                    throw Fail("Job not found in vault {0}: {1}", request.VaultName, request.JobId);
                JobRecord job = StandInStore.Read<JobRecord>(path);
                if (job.Action == "inventory-retrieval")
                    return new MemoryStream(Encoding.UTF8.GetBytes(job.Inventory), false);
                string data = Path.Combine(dir, "archives", job.ArchiveId + ".data");
                if (!File.Exists(data))
                    throw Fail("The archive of job {0} is no longer in vault {1}.", job.JobId, request.VaultName);
                return new FileStream(data, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete);
            });
            return new GetJobOutputResponse { GetJobOutputResult = new GetJobOutputResult { Body = body } };
        }

        // ---- multipart uploads

        public InitiateMultipartUploadResponse InitiateMultipartUpload(InitiateMultipartUploadRequest request)
        {
            long size = request.PartSize;
            long units = size / MiB;
            if (size <= 0 || size % MiB != 0 || (units & (units - 1)) != 0 || size > 4096 * MiB)
                throw Fail("Part size {0} is not 1 MiB times a power of two (at most 4 GiB).", size);
            string uploadId = _store.Locked(() =>
            {
                string dir;
                ReadVault(request.VaultName, out dir);
                var upload = new UploadRecord
                {
                    UploadId = StandInStore.NewId(),
                    ArchiveDescription = request.ArchiveDescription,
                    PartSize = size,
                    CreationDate = StandInStore.UtcNowSeconds()
                };
                StandInStore.Write(Path.Combine(dir, "uploads", upload.UploadId, "upload.json"), upload);
                return upload.UploadId;
            });
            return new InitiateMultipartUploadResponse
            {
                InitiateMultipartUploadResult = new InitiateMultipartUploadResult { UploadId = uploadId }
            };
        }

        public UploadMultipartPartResponse UploadMultipartPart(UploadMultipartPartRequest request)
        {
            if (request.RangeStart == null)
                throw Fail("The part's range is required (SetRange).");
            long start = request.RangeStart.Value, end = request.RangeEnd.Value;
            string unused;
            UploadRecord upload = _store.Locked(() => ReadUpload(request.VaultName, request.UploadId, out unused));
            if (start < 0 || end < start || start % upload.PartSize != 0 || end - start + 1 > upload.PartSize)
                throw Fail("Range {0}-{1} does not fit part size {2}.", start, end, upload.PartSize);

            long length;
            string tmp = _store.Receive(request.Body, request, request.ProgressHandler, out length);
            try
            {
                if (length != end - start + 1)
                    throw Fail("The body holds {0} bytes but range {1}-{2} is {3} bytes.", length, start, end, end - start + 1);
                string hash = HashFile(tmp);
                if (!string.Equals(hash, request.Checksum, StringComparison.OrdinalIgnoreCase))
                    throw Fail("Checksum mismatch for range {0}-{1}: given {2}, computed {3}.", start, end, request.Checksum, hash);
                _store.Locked(() =>
                {
                    string uploadDir;
                    UploadRecord current = ReadUpload(request.VaultName, request.UploadId, out uploadDir);
                    string partPath = Path.Combine(uploadDir, start.ToString(CultureInfo.InvariantCulture) + ".part");
                    File.Delete(partPath);
                    File.Move(tmp, partPath);
                    current.Parts.RemoveAll(x => x.Start == start);
                    current.Parts.Add(new PartRecord { Start = start, End = end, SHA256TreeHash = hash });
                    current.Parts.Sort((a, b) => a.Start.CompareTo(b.Start));
                    StandInStore.Write(Path.Combine(uploadDir, "upload.json"), current);
                });
            }
            finally
            {
                File.Delete(tmp);
            }
            return new UploadMultipartPartResponse();
        }

        /// <summary>
        /// Up to 50 parts a page, in range order; the marker is the start of the next page's first
        /// part.
        /// </summary>
        public ListPartsResponse ListParts(ListPartsRequest request)
        {
            List<PartRecord> parts = _store.Locked(() =>
            {
                string uploadDir;
                UploadRecord upload = ReadUpload(request.VaultName, request.UploadId, out uploadDir);
                long from = request.Marker == null ? 0 : long.Parse(request.Marker, CultureInfo.InvariantCulture);
                return upload.Parts.Where(x => x.Start >= from).OrderBy(x => x.Start).Take(51).ToList();
            });
            return new ListPartsResponse { ListPartsResult = new ListPartsResult
            {
                Parts = parts.Take(50).Select(x => new PartListElement
                {
                    RangeInBytes = x.Start.ToString(CultureInfo.InvariantCulture) + "-" + x.End.ToString(CultureInfo.InvariantCulture),
                    SHA256TreeHash = x.SHA256TreeHash
                }).ToList(),
                Marker = parts.Count > 50 ? parts[50].Start.ToString(CultureInfo.InvariantCulture) : null
            } };
        }

        public CompleteMultipartUploadResponse CompleteMultipartUpload(CompleteMultipartUploadRequest request)
        {
            long size;
            if (!long.TryParse(request.ArchiveSize, NumberStyles.None, CultureInfo.InvariantCulture, out size))
                throw Fail("Archive size '{0}' is not a number of bytes.", request.ArchiveSize);
            string archiveId = _store.Locked(() =>
            {
                string uploadDir;
                UploadRecord upload = ReadUpload(request.VaultName, request.UploadId, out uploadDir);
                List<PartRecord> parts = upload.Parts.OrderBy(x => x.Start).ToList();
                long expected = 0;
                for (int i = 0; i < parts.Count; i++)
                {
                    if (parts[i].Start != expected)
                        throw Fail("No part was uploaded for the bytes from {0} on.", expected);
                    if (i < parts.Count - 1 && parts[i].End - parts[i].Start + 1 != upload.PartSize)
                        throw Fail("Part {0}-{1} is not the last part but is shorter than the part size {2}.", parts[i].Start, parts[i].End, upload.PartSize);
                    expected = parts[i].End + 1;
                }
                if (expected != size)
                    throw Fail("The parts hold {0} bytes but the archive size given is {1}.", expected, size);
                string hash = TreeHashGenerator.CalculateTreeHash(parts.Select(x => x.SHA256TreeHash));
                if (!string.Equals(hash, request.Checksum, StringComparison.OrdinalIgnoreCase))
                    throw Fail("Checksum mismatch for the archive: given {0}, computed {1}.", request.Checksum, hash);

                string joined = Path.Combine(uploadDir, "archive.tmp");
                using (FileStream output = new FileStream(joined, FileMode.Create, FileAccess.Write))
                {
                    foreach (PartRecord part in parts)
                        using (FileStream input = File.OpenRead(Path.Combine(uploadDir, part.Start.ToString(CultureInfo.InvariantCulture) + ".part")))
                            input.CopyTo(output);
                }
                string vaultDir = VaultDir(request.VaultName);
                string id = AddArchive(vaultDir, joined, size, hash, upload.ArchiveDescription);
                Directory.Delete(uploadDir, true);
                return id;
            });
            return new CompleteMultipartUploadResponse
            {
                CompleteMultipartUploadResult = new CompleteMultipartUploadResult { ArchiveId = archiveId }
            };
        }

        /// <summary>Nothing to release; may be called more than once.</summary>
        public void Dispose()
        {
        }

        // ---- helpers (callers of Read*/AddArchive hold the store's lock)

        private static AmazonGlacierException Fail(string format, params object[] args)
        {
            return new AmazonGlacierException(string.Format(CultureInfo.InvariantCulture, format, args));
        }

        private string VaultDir(string name)
        {
            if (name == null || !VaultNamePattern.IsMatch(name) || name.Trim('.').Length == 0)
                throw Fail("'{0}' is not a valid vault name (1-255 of a-z, A-Z, 0-9, '_', '-', '.').", name);
            return Path.Combine(_store.RegionDir, "glacier", name);
        }

        private string VaultArn(string name)
        {
            return "arn:aws:glacier:" + _store.Region + ":" + StandInStore.Account + ":vaults/" + name;
        }

        private VaultRecord ReadVault(string name, out string dir)
        {
            dir = VaultDir(name);
            string path = Path.Combine(dir, "vault.json");
            if (!File.Exists(path))
                throw Fail("Vault not found: {0} (region {1}).", name, _store.Region);
            return StandInStore.Read<VaultRecord>(path);
        }

        private UploadRecord ReadUpload(string vaultName, string uploadId, out string uploadDir)
        {
            string dir;
            ReadVault(vaultName, out dir);
            uploadDir = Path.Combine(dir, "uploads", uploadId);
            if (!File.Exists(Path.Combine(uploadDir, "upload.json")))
                throw Fail("Multipart upload not found in vault {0}: {1}", vaultName, uploadId);
            return StandInStore.Read<UploadRecord>(Path.Combine(uploadDir, "upload.json"));
        }

        /// <summary>Path of an existing archive's file; an unknown archive id fails.</summary>
        private static string ArchiveFile(string vaultDir, string archiveId, string extension)
        {
            string meta = Path.Combine(vaultDir, "archives", archiveId + ".json");
            if (!File.Exists(meta))
                throw Fail("Archive not found: {0}", archiveId);
            return Path.Combine(vaultDir, "archives", archiveId + extension);
        }

        private static List<ArchiveRecord> ReadArchives(string vaultDir)
        {
            string dir = Path.Combine(vaultDir, "archives");
            if (!Directory.Exists(dir))
                return new List<ArchiveRecord>();
            return Directory.GetFiles(dir, "*.json")
                .Select(StandInStore.Read<ArchiveRecord>)
                .OrderBy(a => a.CreationDate).ThenBy(a => a.ArchiveId, StringComparer.Ordinal)
                .ToList();
        }

        /// <summary>Moves the bytes file in as a new archive and returns its new id.</summary>
        private static string AddArchive(string vaultDir, string bytesFile, long size, string hash, string description)
        {
            var archive = new ArchiveRecord
            {
                ArchiveId = StandInStore.NewId(),
                ArchiveDescription = description ?? "",
                CreationDate = StandInStore.UtcNowSeconds(),
                Size = size,
                SHA256TreeHash = hash
            };
            string dir = Path.Combine(vaultDir, "archives");
            Directory.CreateDirectory(dir);
            File.Move(bytesFile, Path.Combine(dir, archive.ArchiveId + ".data"));
            StandInStore.Write(Path.Combine(dir, archive.ArchiveId + ".json"), archive);
            return archive.ArchiveId;
        }

        private string InventoryJson(VaultRecord vault, string vaultDir, DateTime now)
        {
            var inventory = new
            {
                VaultARN = VaultArn(vault.VaultName),
                InventoryDate = StandInStore.IsoDate(now),
                ArchiveList = ReadArchives(vaultDir).Select(a => new
                {
                    ArchiveId = a.ArchiveId,
                    ArchiveDescription = a.ArchiveDescription,
                    CreationDate = StandInStore.IsoDate(a.CreationDate),
                    Size = a.Size,
                    SHA256TreeHash = a.SHA256TreeHash
                }).ToList()
            };
            return JsonConvert.SerializeObject(inventory);
        }

        private static string HashFile(string path)
        {
            using (FileStream file = File.OpenRead(path))
                return TreeHashGenerator.CalculateTreeHash(file);
        }

        private static VaultNotificationConfig Copy(VaultNotificationConfig config)
        {
            return new VaultNotificationConfig
            {
                Events = config.Events == null ? new List<string>() : new List<string>(config.Events),
                SNSTopic = config.SNSTopic
            };
        }
    }

    public static class GlacierUtils
    {
        /// <summary>Reads the next part (at most partSize bytes) of the input into a new stream at position 0.</summary>
        public static Stream CreatePartStream(Stream input, long partSize)
        {
            var part = new MemoryStream();
            byte[] buffer = new byte[81920];
            long left = partSize;
            int n;
            while (left > 0 && (n = input.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
            {
                part.Write(buffer, 0, n);
                left -= n;
            }
            part.Position = 0;
            return part;
        }
    }

    /// <summary>
    /// SHA-256 tree hash: SHA-256 of each 1 MiB piece, then hashes of adjacent pairs level by
    /// level (an odd last one is carried up) until one is left; lower-case hex.
    /// </summary>
    public static class TreeHashGenerator
    {
        private const int Leaf = 1024 * 1024;

        /// <summary>Hashes from the current position to the end, then puts the position back.</summary>
        public static string CalculateTreeHash(Stream input)
        {
            long start = input.CanSeek ? input.Position : 0;
            var hashes = new List<byte[]>();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] buffer = new byte[Leaf];
                while (true)
                {
                    int filled = 0, n;
                    while (filled < Leaf && (n = input.Read(buffer, filled, Leaf - filled)) > 0)
                        filled += n;
                    if (filled == 0)
                        break;
                    hashes.Add(sha.ComputeHash(buffer, 0, filled));
                    if (filled < Leaf)
                        break;
                }
            }
            if (input.CanSeek)
                input.Position = start;
            return Combine(hashes);
        }

        /// <summary>Combines part hashes (hex, in order) into the hash of the whole.</summary>
        public static string CalculateTreeHash(IEnumerable<string> hashes)
        {
            return Combine(hashes.Select(FromHex).ToList());
        }

        private static string Combine(List<byte[]> level)
        {
            using (SHA256 sha = SHA256.Create())
            {
                if (level.Count == 0)
                    level.Add(sha.ComputeHash(new byte[0]));
                while (level.Count > 1)
                {
                    var next = new List<byte[]>();
                    for (int i = 0; i < level.Count; i += 2)
                        next.Add(i + 1 < level.Count ? sha.ComputeHash(level[i].Concat(level[i + 1]).ToArray()) : level[i]);
                    level = next;
                }
            }
            return string.Concat(level[0].Select(b => b.ToString("x2")));
        }

        private static byte[] FromHex(string hex)
        {
            if (hex == null || hex.Length != 64)
                throw new ArgumentException("Not a SHA-256 hex hash: " + hex);
            byte[] bytes = new byte[32];
            for (int i = 0; i < 32; i++)
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return bytes;
        }
    }
}

namespace Amazon.Glacier.Transfer
{
    public class UploadOptions
    {
        public event EventHandler<StreamTransferProgressArgs> StreamTransferProgress;

        internal EventHandler<StreamTransferProgressArgs> ProgressHandler
        {
            get { return StreamTransferProgress; }
        }
    }

    public class UploadResult
    {
        public string ArchiveId { get; set; }
    }

    /// <summary>Uploads a whole file as one archive in a single call.</summary>
    public class ArchiveTransferManager : IDisposable
    {
        private readonly AmazonGlacierClient _client;

        public ArchiveTransferManager(AWSCredentials credentials, RegionEndpoint region)
        {
            _client = new AmazonGlacierClient(credentials, region);
        }

        /// <summary>Progress goes to the options' handler on this thread and ends at 100 before this returns.</summary>
        public UploadResult Upload(string vaultName, string archiveDescription, string filepath, UploadOptions options)
        {
            string id = _client.UploadArchive(vaultName, archiveDescription, filepath,
                options, options == null ? null : options.ProgressHandler);
            return new UploadResult { ArchiveId = id };
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
