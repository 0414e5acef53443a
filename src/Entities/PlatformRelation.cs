/*
 * One relation row: the requesting and the replying platform codes and a state from
 * PlatformRelationState.
 */
namespace VALRELIO.Services.TrustManagement.Entities
{
    /// <summary>
    /// 平台互信关系
    /// </summary>
    public class PlatformRelation
    {
        public long RelationID { get; set; }

        public string RequestPlatformCode { get; set; }

        public string ReplayPlatformCode { get; set; }

        public int RelationState { get; set; }
    }
}
