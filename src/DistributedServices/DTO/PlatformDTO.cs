/*
 * Carries a platform's codes, names, addresses and trust-center flag, with its related platforms
 * nested as a list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace VALRELIO.Services.TrustManagement.DistributedServices.DTO
{
    public class PlatformDTO
    {
        public string PlatformCode { get; set; }

        public string PlatformName { get; set; }

        public string PlatformInternet { get; set; }

        public string PlatformIntranet { get; set; }

        public string TrustCenterWebSite { get; set; }

        public bool IsTrustCenter { get; set; }

        public List<PlatformDTO> RelationPlatforms { get; set; } = new List<PlatformDTO>();
    }
}
