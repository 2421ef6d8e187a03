/*
 * Deletes one archive from an Amazon Glacier vault and, once the service accepts the deletion,
 * marks the matching row of the local uploads table as deleted. DeleteArchive builds a client for
 * the region named by a display string, sends the request and returns a status message for the
 * user. Failures are logged, and service errors are also added to the user error list. The archive
 * ID is kept in a field so UpdateArchive can match it against the uploads response column. The
 * client stays alive until the next call or Dispose.
 */
using System;
using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon;
using Amazon.Runtime; 


namespace AWSGlacier
{
    class AWSArchiveMgr : IDisposable
    {
        /// <summary>
        /// Built once per manager from the global access code and secret key, and shared by every
        /// client this manager creates.
        /// </summary>
        private AWSCredentials _credentials = new BasicAWSCredentials(Globals.AWSAccessCode, Globals.AWSSecretKey);

        private AmazonGlacier _client;
        /// <summary>
        /// Set by DeleteArchive before the request is sent, then read by UpdateArchive.
        /// </summary>
        private string _archiveID;

        // delete
        public string DeleteArchive(string archiveID, string region, string vault)
        {
            // Returned unchanged when a non-service exception is caught, because that handler does
            // not overwrite it.
            string msgStatus = "Error deleting archive - check error log";
            _archiveID = archiveID;
            // A client from an earlier call on this manager is released before it is replaced.
            if (_client != null)
                _client.Dispose();
            
                // Maps the display name to an endpoint, so "EU (Ireland)" gives EUWest1; any other
                // name, null included, falls back to USWest1, the same endpoint as Northern
                // California.
                switch (region)
                {

                    case "US East (Northern Virginia)":
                        _client = new AmazonGlacierClient(_credentials, RegionEndpoint.USEast1);
                        break;
                    case "US West (Northern California)":
                        _client = new AmazonGlacierClient(_credentials, RegionEndpoint.USWest1);
                        break;
                    case "US West (Oregon)":
                        _client = new AmazonGlacierClient(_credentials, RegionEndpoint.USWest2);
                        break;
                    case "EU (Ireland)":
                        _client = new AmazonGlacierClient(_credentials, RegionEndpoint.EUWest1);
                        break;

                    case "Asia Pacific (Tokyo)":
                        _client = new AmazonGlacierClient(_credentials, RegionEndpoint.APNortheast1);
                        break;

                    default: _client = new AmazonGlacierClient(_credentials, RegionEndpoint.USWest1);
                        break;
                }


                DeleteArchiveRequest delarchiveRequest = new DeleteArchiveRequest
                {
                    // Set the values of the vault name and archive ID.
                    VaultName = vault,
                    ArchiveId = archiveID
                };


                try
                {
                    // send the HTTP delete request to glacier. 
                    _client.DeleteArchive(delarchiveRequest);
                    // Set before UpdateArchive runs, and UpdateArchive handles its own exceptions,
                    // so a failed database update still returns this message.
                    msgStatus = "Archive deleted successfully";

                    // Reached only when the service call returned without throwing.
                    UpdateArchive();

                }

                catch (AmazonGlacierException x)
                {
                    // Service errors are logged and also listed for the user under the archive ID,
                    // and the returned message points the user to the message tab.
                    ConstClass.WriteToDebugLog(x.Message, x);
                    ConstClass.AddToUserErrorList("delete " + archiveID, x.Message);
                    msgStatus = "AWS Glacier Warning: check message tab";
                }

                catch (AmazonServiceException x)
                {
                    ConstClass.WriteToDebugLog(x.Message, x);
                    ConstClass.AddToUserErrorList("delete " + archiveID, x.Message);
                    msgStatus = "AWS Glacier Warning: check message tab";
                }

             

                catch (Exception x)
                {
                    // Other failures are only logged, and the caller gets the initial error
                    // message.
                    ConstClass.WriteToDebugLog("delete archive: " + archiveID, x);
                }


            return msgStatus;
        }
        private void UpdateArchive()
        {
            DB db = new DB();
            try
            {
                // Single quotes in the ID are doubled for the SQL literal, and a null ID becomes
                // an empty string, so then only rows with an empty response match.
                db.ExecuteSQL("UPDATE uploads SET deleted = 'Y' WHERE response ='" + (_archiveID ?? string.Empty).Replace("'", "''") + "'");
            }
            catch (Exception e)
            {
                // Logged only; DeleteArchive's caller is not told that the row was not marked.
                ConstClass.WriteToDebugLog("Error updating uploads:" + _archiveID, e);
 
            }
        }





        /// <summary>
        /// Disposes the client of the last DeleteArchive call; earlier ones were disposed as it
        /// replaced them.
        /// </summary>
        public void Dispose()
        {
            if (_client != null)
                _client.Dispose();
        }
    }
}
