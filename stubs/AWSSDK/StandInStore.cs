// Stands in for the AWS SDK and the Glacier/SNS service: there is no network, so the service's
// work is done in-process on a folder of this machine, kept across runs.
//
// Storage layout. ROOT is the environment variable AWS_STANDIN_DIR when set, else
// <ApplicationData>/aws-standin. All files are plain; *.json files are UTF-8 JSON (dates UTC, ISO 8601).
//   ROOT/REGION/                      one folder per region system name, e.g. ROOT/us-west-1/
//     tmp/                            bodies being received, moved into place when accepted
//     glacier/VAULT/vault.json        {VaultName, CreationDate, LastInventoryDate (null until an
//                                      inventory job), Notifications: {Events, SNSTopic} or null}
//     glacier/VAULT/archives/ID.json  {ArchiveId, ArchiveDescription, CreationDate, Size, SHA256TreeHash}
//     glacier/VAULT/archives/ID.data  the archive's bytes
//     glacier/VAULT/uploads/ID/upload.json  multipart upload {UploadId, ArchiveDescription, PartSize,
//                                      CreationDate, Parts: [{Start, End (inclusive), SHA256TreeHash}]}
//     glacier/VAULT/uploads/ID/START.part   bytes of the part beginning at byte START
//     glacier/VAULT/jobs/ID.json      {JobId, Action ("inventory-retrieval" | "archive-retrieval"),
//                                      ArchiveId, Description, SNSTopic, CreationDate, Inventory (the
//                                      inventory JSON text taken when the job was initiated, or null)}
//     sns/TOPIC.json                  {Name, TopicArn, Subscriptions: [{SubscriptionArn, Protocol,
//                                      Endpoint}]}; e-mail subscriptions are only recorded here, no mail is sent
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Amazon.Runtime;
using Newtonsoft.Json;

namespace Amazon.StandIn
{
    /// <summary>One region's folder, with locking, JSON files and receiving of bodies.</summary>
    internal sealed class StandInStore
    {
        public const string Account = "000000000000";

        private static readonly object Gate = new object();
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc
        };

        public StandInStore(RegionEndpoint region)
        {
            Region = region.SystemName;
            RegionDir = Path.Combine(Root, Region);
        }

        public string Region { get; }
        public string RegionDir { get; }

        public static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("AWS_STANDIN_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "aws-standin");
                return dir;
            }
        }

        /// <summary>Runs the action holding the store's lock, one call at a time.</summary>
        public T Locked<T>(Func<T> action)
        {
            lock (Gate)
            {
                Directory.CreateDirectory(RegionDir);
                return action();
            }
        }

        public void Locked(Action action)
        {
            Locked(() => { action(); return 0; });
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
        }

        public static T Read<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8), Settings);
        }

        public static void Write(string path, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(value, Settings), new UTF8Encoding(false));
        }

        /// <summary>
        /// Reads the body from its current position to the end into a new file under tmp/, telling
        /// the handler the percentage read after each chunk, ending with exactly 100; an empty body
        /// has no chunk and tells nothing. The body is not closed: the caller owns it.
        /// </summary>
        public string Receive(Stream body, object sender, EventHandler<StreamTransferProgressArgs> progress, out long length)
        {
            if (body == null)
                throw new AmazonServiceException("A body to send is required.");
            string tmpDir = Path.Combine(RegionDir, "tmp");
            Directory.CreateDirectory(tmpDir);
            string path = Path.Combine(tmpDir, NewId());
            long expected = body.CanSeek ? body.Length - body.Position : -1;
            long done = 0;
            int reported = -1;
            try
            {
                using (FileStream file = new FileStream(path, FileMode.CreateNew, FileAccess.Write))
                {
                    byte[] buffer = new byte[81920];
                    int n;
                    while ((n = body.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, n);
                        done += n;
                        int percent = expected > 0 ? (int)Math.Min(99, done * 100 / expected) : 0;
                        if (percent != reported && progress != null)
                            progress(sender, new StreamTransferProgressArgs(percent));
                        reported = percent;
                    }
                }
            }
            catch
            {
                File.Delete(path);
                throw;
            }
            if (progress != null && done > 0)
                progress(sender, new StreamTransferProgressArgs(100));
            length = done;
            return path;
        }

        public static string IsoDate(DateTime utc)
        {
            return utc.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", System.Globalization.CultureInfo.InvariantCulture);
        }

        public static DateTime UtcNowSeconds()
        {
            DateTime now = DateTime.UtcNow;
            return new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
        }
    }

    internal sealed class VaultRecord
    {
        public string VaultName;
        public DateTime CreationDate;
        public DateTime? LastInventoryDate;
        public Amazon.Glacier.Model.VaultNotificationConfig Notifications;
    }

    internal sealed class ArchiveRecord
    {
        public string ArchiveId;
        public string ArchiveDescription;
        public DateTime CreationDate;
        public long Size;
        public string SHA256TreeHash;
    }

    internal sealed class UploadRecord
    {
        public string UploadId;
        public string ArchiveDescription;
        public long PartSize;
        public DateTime CreationDate;
        public List<PartRecord> Parts = new List<PartRecord>();
    }

    internal sealed class PartRecord
    {
        public long Start;
        public long End;
        public string SHA256TreeHash;
    }

    internal sealed class JobRecord
    {
        public string JobId;
        public string Action;
        public string ArchiveId;
        public string Description;
        public string SNSTopic;
        public DateTime CreationDate;
        public string Inventory;
    }

    internal sealed class TopicRecord
    {
        public string Name;
        public string TopicArn;
        public List<SubscriptionRecord> Subscriptions = new List<SubscriptionRecord>();
    }

    internal sealed class SubscriptionRecord
    {
        public string SubscriptionArn;
        public string Protocol;
        public string Endpoint;
    }
}
