/*
 * Filled by QueryPlatforms: the other platform's columns in a relation, matched by name, with
 * RelationState taken from the relation row.
 */
namespace VALRELIO.Services.TrustManagement.Entities
{
    /// <summary>
    /// 从另一平台看到的平台及互信关系状态
    /// </summary>
    public class PlatformWithState
    {
        public string PlatformCode { get; set; }

        public string PlatformName { get; set; }

        public string PlatformInternet { get; set; }

        public string PlatformIntranet { get; set; }

        public string TrustCenterWebSite { get; set; }

        public int RelationState { get; set; }
    }
}
