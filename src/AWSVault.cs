/*
 * Wraps the Glacier vault calls behind region display names: GetClient maps a name to an endpoint
 * and builds a fresh client for every call, which the using blocks dispose once the call returns.
 * CreateVault and DeleteVault record each successful action through ConstClass.LogVaultAction.
 * GetVaultsList walks the five names in _regions and appends what GetVaultsByRegion returns for
 * each. Every public method catches all exceptions, writes them to the debug log and the user
 * error list, and reports failure by its return value instead of throwing.
 */
using System;
using System.Collections;
using Amazon.Glacier;
using Amazon.Glacier.Model;
using Amazon;
using Amazon.Runtime;

namespace AWSGlacier
{
    /// <summary>
    /// Creates, deletes and lists vaults. Regions are given by their display names; a failed call
    /// returns false or an empty list and leaves its message on the Messages tab.
    /// </summary>
    class AWSVault
    {
        /// <summary>
        /// Built once per instance from the settings in Globals, so keys saved after an AWSVault is
        /// created reach only instances made later.
        /// </summary>
        private AWSCredentials _credentials = new BasicAWSCredentials(Globals.AWSAccessCode, Globals.AWSSecretKey);

        /// <summary>
        /// Drives GetVaultsList. Each name must match a case in GetClient, or that name is queried
        /// against the fallback endpoint and its vaults are listed under it.
        /// </summary>
        private static readonly string[] _regions = { "US East (Northern Virginia)", "US West (Northern California)", "US West (Oregon)", "EU (Ireland)", "Asia Pacific (Tokyo)" };

        private AmazonGlacier GetClient(string region)
        {
            // Unknown region names fall back to US West (Northern California), as in AWSArchiveMgr.
            switch (region)
            {
                case "US East (Northern Virginia)":
                    return new AmazonGlacierClient(_credentials, RegionEndpoint.USEast1);
                case "US West (Northern California)":
                    return new AmazonGlacierClient(_credentials, RegionEndpoint.USWest1);
                case "US West (Oregon)":
                    return new AmazonGlacierClient(_credentials, RegionEndpoint.USWest2);
                case "EU (Ireland)":
                    return new AmazonGlacierClient(_credentials, RegionEndpoint.EUWest1);
                case "Asia Pacific (Tokyo)":
                    return new AmazonGlacierClient(_credentials, RegionEndpoint.APNortheast1);
                default:
                    return new AmazonGlacierClient(_credentials, RegionEndpoint.USWest1);
            }
        }

        public bool CreateVault(string name, string region)
        {
            try
            {
                using (AmazonGlacier client = GetClient(region))
                {
                    CreateVaultResponse response = client.CreateVault(new CreateVaultRequest { VaultName = name });
                    // The Location returned by the service is kept in the JobID field. The log
                    // call sits inside the try, so if it throws, the method returns false even
                    // though the vault was created.
                    ConstClass.LogVaultAction(new QueueDetails { Type = "create-vault", JobID = response.CreateVaultResult.Location, Vault = name, Region = region });
                }
                return true;
            }
            catch (Exception x)
            {
                ConstClass.WriteToDebugLog("AWSVault.CreateVault " + name, x);
                ConstClass.AddToUserErrorList("create vault " + name, x.Message);
                return false;
            }
        }

        public bool DeleteVault(string name, string region)
        {
            try
            {
                using (AmazonGlacier client = GetClient(region))
                {
                    client.DeleteVault(new DeleteVaultRequest { VaultName = name });
                    // Delete has no result to keep, so JobID is empty.
                    ConstClass.LogVaultAction(new QueueDetails { Type = "delete-vault", JobID = "", Vault = name, Region = region });
                }
                return true;
            }
            catch (Exception x)
            {
                ConstClass.WriteToDebugLog("AWSVault.DeleteVault " + name, x);
                ConstClass.AddToUserErrorList("delete vault " + name, x.Message);
                return false;
            }
        }

        /// <summary>
        /// Vaults of all five regions; Region holds the short code (us-west-1, ...).
        /// </summary>
        public ArrayList GetVaultsList()
        {
            ArrayList vaults = new ArrayList();
            foreach (string region in _regions)
            {
                // A region whose listing fails adds nothing, so the other regions still appear and
                // one error is recorded for each failed region.
                vaults.AddRange(GetVaultsByRegion(region));
            }
            return vaults;
        }

        public ArrayList GetVaultsByRegion(string region)
        {
            ArrayList vaults = new ArrayList();
            try
            {
                using (AmazonGlacier client = GetClient(region))
                {
                    ListVaultsResponse response = client.ListVaults(new ListVaultsRequest());
                    foreach (DescribeVaultOutput v in response.ListVaultsResult.VaultList)
                    {
                        // Each DescribeVaultOutput is copied into a VaultDetails, tagged with the
                        // region it was queried from rather than anything in the response.
                        vaults.Add(new VaultDetails
                        {
                            VaultName = v.VaultName,
                            CreationDate = v.CreationDate,
                            NumberOfArchives = v.NumberOfArchives,
                            sizeInBytes = v.SizeInBytes,
                            LastInventoryDate = v.LastInventoryDate,
                            Region = ConstClass.DecodeLongRegion(region)
                        });
                    }
                }
            }
            catch (Exception x)
            {
                ConstClass.WriteToDebugLog("AWSVault.GetVaultsByRegion " + region, x);
                ConstClass.AddToUserErrorList("list vaults " + region, x.Message);
                // Drops any vaults added before the failure, so a region is either listed whole or
                // not at all.
                vaults.Clear();
            }
            return vaults;
        }
    }
}
