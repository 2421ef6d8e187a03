/*
 * Plain shapes for a vault inventory JSON: the root holds ArchiveList, and each entry keeps its
 * fields as strings, Size and CreationDate included.
 */
using Newtonsoft.Json;

using Amazon.Glacier;

namespace AWSGlacier
{
    public class vaultARN
    {
        public System.Collections.Generic.List<archives> ArchiveList { get; set; }
    }

    public class archives
    {
        public string ArchiveId { get; set; }
        public string ArchiveDescription { get; set; }
        public string CreationDate { get; set; }
        public string Size { get; set; }
        public string SHA256TreeHash { get; set; }
    }


}
