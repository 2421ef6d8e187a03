/*
 * Deletes every SNS topic that ListTopics returns for one region. DeleteOldTopics creates a client
 * for the region named by a display string, pages through the topic list, deletes each topic on a
 * page through DeleteTopic, and disposes the client at the end. DeleteTopic uses the client field,
 * so it works only while DeleteOldTopics holds that client open. Any exception from listing or
 * deleting ends the loop and reaches the caller after the client is disposed.
 */
using Amazon.Runtime;
using Amazon;
using Amazon.SimpleNotificationService;
using Amazon.SimpleNotificationService.Model;

namespace AWSGlacier
{
    class AWSSNSMgr
    {
        /// <summary>
        /// Shared by each client this manager creates.
        /// </summary>
        private AWSCredentials _credentials = new BasicAWSCredentials(Globals.AWSAccessCode, Globals.AWSSecretKey);
        /// <summary>
        /// Holds a live client only while DeleteOldTopics runs.
        /// </summary>
        private AmazonSimpleNotificationServiceClient _snsClient;

        public void DeleteOldTopics(string region)
        {
            // Same display-name mapping as the Glacier manager: an unknown or null name falls back
            // to USWest1.
            switch (region)
            {
                case "US East (Northern Virginia)":
                    _snsClient = new AmazonSimpleNotificationServiceClient(_credentials, RegionEndpoint.USEast1);
                    break;
                case "US West (Northern California)":
                    _snsClient = new AmazonSimpleNotificationServiceClient(_credentials, RegionEndpoint.USWest1);
                    break;
                case "US West (Oregon)":
                    _snsClient = new AmazonSimpleNotificationServiceClient(_credentials, RegionEndpoint.USWest2);
                    break;
                case "EU (Ireland)":
                    _snsClient = new AmazonSimpleNotificationServiceClient(_credentials, RegionEndpoint.EUWest1);
                    break;

                case "Asia Pacific (Tokyo)":
                    _snsClient = new AmazonSimpleNotificationServiceClient(_credentials, RegionEndpoint.APNortheast1);
                    break;

                default: _snsClient = new AmazonSimpleNotificationServiceClient(_credentials, RegionEndpoint.USWest1);
                    break;

            }

            ListTopicsRequest listTopicsRequest = new ListTopicsRequest();
            try
            {
                // Topics come a page at a time; the next token names the next page.
                do
                {
                    ListTopicsResponse responseList = _snsClient.ListTopics(listTopicsRequest);

                    // Every topic on this page is deleted before the next page is requested.
                    foreach (Topic t in responseList.ListTopicsResult.Topics)
                    {
                        DeleteTopic(t.TopicArn);
                        
                    }

                    // A null token means the last page has been handled, which ends the loop.
                    listTopicsRequest.NextToken = responseList.ListTopicsResult.NextToken;
                } while (listTopicsRequest.NextToken != null);
            }
            finally
            {
                // Disposed after use, also when a call fails, so a new client is built on each
                // call.
                _snsClient.Dispose();
            }
        }

        private void DeleteTopic(string topic)
        {
            DeleteTopicRequest request = new DeleteTopicRequest();
            request.TopicArn = topic;
            // Exceptions are not caught here, so one failed deletion stops DeleteOldTopics and
            // leaves later topics in place.
            _snsClient.DeleteTopic(request);
        }
    }
}
