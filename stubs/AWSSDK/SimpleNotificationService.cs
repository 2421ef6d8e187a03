// Stands in for the AWS SDK and the Glacier/SNS service: the SNS client, which keeps topics and
// their subscriptions itself per region on the folder described in StandInStore.cs. No message
// or mail is ever sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Amazon.Runtime;
using Amazon.SimpleNotificationService.Model;
using Amazon.StandIn;

namespace Amazon.SimpleNotificationService
{
    public class AmazonSimpleNotificationServiceClient : IDisposable
    {
        private static readonly Regex TopicNamePattern = new Regex("^[A-Za-z0-9_-]{1,256}$");

        private readonly StandInStore _store;

        public AmazonSimpleNotificationServiceClient(AWSCredentials credentials, RegionEndpoint region)
        {
            _store = new StandInStore(region);
        }

        /// <summary>Creating a name that exists gives the existing topic's ARN.</summary>
        public CreateTopicResponse CreateTopic(CreateTopicRequest request)
        {
            string name = request.Name;
            if (name == null || !TopicNamePattern.IsMatch(name))
                throw new AmazonServiceException("'" + name + "' is not a valid topic name (1-256 of a-z, A-Z, 0-9, '_', '-').");
            string arn = _store.Locked(() =>
            {
                string path = TopicFile(name);
                if (File.Exists(path))
                    return StandInStore.Read<TopicRecord>(path).TopicArn;
                var topic = new TopicRecord { Name = name, TopicArn = Arn(name) };
                StandInStore.Write(path, topic);
                return topic.TopicArn;
            });
            return new CreateTopicResponse { CreateTopicResult = new CreateTopicResult { TopicArn = arn } };
        }

        /// <summary>Records the subscription (once per protocol and endpoint).</summary>
        public SubscribeResponse Subscribe(SubscribeRequest request)
        {
            if (string.IsNullOrEmpty(request.Protocol) || string.IsNullOrEmpty(request.Endpoint))
                throw new AmazonServiceException("A subscription needs a protocol and an endpoint.");
            string subscriptionArn = _store.Locked(() =>
            {
                string path = ExistingTopicFile(request.TopicArn);
                TopicRecord topic = StandInStore.Read<TopicRecord>(path);
                SubscriptionRecord found = topic.Subscriptions.FirstOrDefault(s =>
                    s.Protocol == request.Protocol && s.Endpoint == request.Endpoint);
                if (found == null)
                {
                    found = new SubscriptionRecord
                    {
                        SubscriptionArn = topic.TopicArn + ":" + Guid.NewGuid().ToString("D"),
                        Protocol = request.Protocol,
                        Endpoint = request.Endpoint
                    };
                    topic.Subscriptions.Add(found);
                    StandInStore.Write(path, topic);
                }
                return found.SubscriptionArn;
            });
            return new SubscribeResponse { SubscribeResult = new SubscribeResult { SubscriptionArn = subscriptionArn } };
        }

        /// <summary>
        /// Up to 100 topics a page, by name; the next token is the name of the last topic given,
        /// so topics deleted meanwhile don't shift the next page.
        /// </summary>
        public ListTopicsResponse ListTopics(ListTopicsRequest request)
        {
            List<TopicRecord> topics = _store.Locked(() =>
            {
                string dir = Path.Combine(_store.RegionDir, "sns");
                if (!Directory.Exists(dir))
                    return new List<TopicRecord>();
                return Directory.GetFiles(dir, "*.json")
                    .Select(StandInStore.Read<TopicRecord>)
                    .Where(t => request.NextToken == null || string.CompareOrdinal(t.Name, request.NextToken) > 0)
                    .OrderBy(t => t.Name, StringComparer.Ordinal)
                    .Take(101)
                    .ToList();
            });
            return new ListTopicsResponse { ListTopicsResult = new ListTopicsResult
            {
                Topics = topics.Take(100).Select(t => new Topic { TopicArn = t.TopicArn }).ToList(),
                NextToken = topics.Count > 100 ? topics[99].Name : null
            } };
        }

        /// <summary>Deletes the topic and its subscriptions; deleting a topic that is gone is no error.</summary>
        public DeleteTopicResponse DeleteTopic(DeleteTopicRequest request)
        {
            _store.Locked(() =>
            {
                string name = NameOf(request.TopicArn);
                if (name != null)
                    File.Delete(TopicFile(name));
            });
            return new DeleteTopicResponse();
        }

        /// <summary>Nothing to release; may be called more than once.</summary>
        public void Dispose()
        {
        }

        private string Arn(string name)
        {
            return "arn:aws:sns:" + _store.Region + ":" + StandInStore.Account + ":" + name;
        }

        private string TopicFile(string name)
        {
            return Path.Combine(_store.RegionDir, "sns", name + ".json");
        }

        /// <summary>The topic name of an ARN of this region, or null.</summary>
        private string NameOf(string topicArn)
        {
            string prefix = Arn("");
            if (topicArn == null || !topicArn.StartsWith(prefix, StringComparison.Ordinal))
                return null;
            string name = topicArn.Substring(prefix.Length);
            return TopicNamePattern.IsMatch(name) ? name : null;
        }

        private string ExistingTopicFile(string topicArn)
        {
            string name = NameOf(topicArn);
            if (name == null || !File.Exists(TopicFile(name)))
                throw new AmazonServiceException("Topic not found: " + topicArn);
            return TopicFile(name);
        }
    }
}

namespace Amazon.SimpleNotificationService.Model
{
    public class CreateTopicRequest
    {
        public string Name { get; set; }

        public CreateTopicRequest WithName(string name)
        {
            Name = name;
            return this;
        }
    }

    public class CreateTopicResponse
    {
        public CreateTopicResult CreateTopicResult { get; set; }
    }

    public class CreateTopicResult
    {
        public string TopicArn { get; set; }
    }

    public class SubscribeRequest
    {
        public string TopicArn { get; set; }
        /// <summary>For example "email".</summary>
        public string Protocol { get; set; }
        /// <summary>For example the e-mail address.</summary>
        public string Endpoint { get; set; }
    }

    public class SubscribeResponse
    {
        public SubscribeResult SubscribeResult { get; set; }
    }

    public class SubscribeResult
    {
        public string SubscriptionArn { get; set; }
    }

    public class ListTopicsRequest
    {
        /// <summary>The NextToken of the page before, or null for the first page.</summary>
        public string NextToken { get; set; }
    }

    public class ListTopicsResponse
    {
        public ListTopicsResult ListTopicsResult { get; set; }
    }

    public class ListTopicsResult
    {
        public List<Topic> Topics { get; set; }
        /// <summary>Where the next page starts; null on the last page.</summary>
        public string NextToken { get; set; }
    }

    public class Topic
    {
        public string TopicArn { get; set; }
    }

    public class DeleteTopicRequest
    {
        public string TopicArn { get; set; }
    }

    public class DeleteTopicResponse
    {
    }
}
