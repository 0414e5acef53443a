/*
 * Integer states stored in PlatformRelation.RelationState, plus one filter value.
 */
namespace VALRELIO.Services.TrustManagement.Entities
{
    /// <summary>
    /// 互信关系状态
    /// </summary>
    public static class PlatformRelationState
    {
        /// <summary>
        /// Not stored in rows; QueryRelationByState reads it as keeping every state.
        /// </summary>
        public const int All = -1;

        /// <summary>
        /// 已发起请求，未接受
        /// </summary>
        public const int Request = 1;

        /// <summary>
        /// 已互信
        /// </summary>
        public const int Trusted = 3;

        public static int ValueOf(string state)
        {
            // int.Parse throws on null or non-numeric text; "3" gives Trusted.
            return int.Parse(state);
        }
    }
}
