// Stands in for the AWS SDK and the Glacier/SNS service: the no-network replacement for the
// SDK's region and runtime types (regions, credentials, service errors, transfer progress).
using System;

namespace Amazon
{
    /// <summary>A service region; SystemName names the region's folder in the stand-in store.</summary>
    public sealed class RegionEndpoint
    {
        public static readonly RegionEndpoint USEast1 = new RegionEndpoint("us-east-1");
        public static readonly RegionEndpoint USWest1 = new RegionEndpoint("us-west-1");
        public static readonly RegionEndpoint USWest2 = new RegionEndpoint("us-west-2");
        public static readonly RegionEndpoint EUWest1 = new RegionEndpoint("eu-west-1");
        public static readonly RegionEndpoint APNortheast1 = new RegionEndpoint("ap-northeast-1");

        private RegionEndpoint(string systemName)
        {
            SystemName = systemName;
        }

        public string SystemName { get; }
    }
}

namespace Amazon.Runtime
{
    /// <summary>Credentials are handed to a client but never checked: there is no sign-in service.</summary>
    public abstract class AWSCredentials
    {
    }

    public class BasicAWSCredentials : AWSCredentials
    {
        public BasicAWSCredentials(string accessKey, string secretKey)
        {
        }
    }

    /// <summary>Any error the service answers with.</summary>
    public class AmazonServiceException : Exception
    {
        public AmazonServiceException(string message) : base(message)
        {
        }
    }

    /// <summary>Progress of sending a body: PercentDone runs up to exactly 100 once all is read.</summary>
    public class StreamTransferProgressArgs : EventArgs
    {
        public StreamTransferProgressArgs(int percentDone)
        {
            PercentDone = percentDone;
        }

        public int PercentDone { get; }
    }
}
