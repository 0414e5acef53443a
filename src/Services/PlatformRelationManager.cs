/*
 * Creates, accepts and removes relations between the local platform and another code, each as one
 * SQL statement through PlatformService.Execute, returning whether a row was affected.
 */
using VALRELIO.Services.TrustManagement.Entities;

namespace VALRELIO.Services.TrustManagement.Services
{
    public class PlatformRelationManager
    {
        /// <summary>
        /// Matches a relation in either direction: with local 2 and code 3, both 2→3 and 3→2 rows
        /// match.
        /// </summary>
        private const string BetweenLocalAndCode = " RequestPlatformCode IN (@local, @code) AND ReplayPlatformCode IN (@local, @code)";

        /// <summary>
        /// 向已批准且尚无互信关系的平台发起互信请求
        /// </summary>
        public bool SendTrustCenter(string code)
        {
            Platform platform = PlatformFactory.GetPlatformByCode(code);
            if (platform == null || !platform.IsAgree)
            {
                return false;
            }
            // Inserts nothing when any relation, pending or trusted, already exists either way, so
            // after 2→3 a request 3→2 returns false.
            string sql = "INSERT INTO PlatformRelation (RequestPlatformCode, ReplayPlatformCode, RelationState) SELECT @local, @code, @state WHERE NOT EXISTS (SELECT 1 FROM PlatformRelation WHERE" + BetweenLocalAndCode + ")";
            return PlatformService.Execute(sql, new { local = PlatformFactory.Current.PlatformCode, code, state = PlatformRelationState.Request }) > 0;
        }

        /// <summary>
        /// 接受该平台发给本地平台的互信请求
        /// </summary>
        public bool AcceptTrustCenter(string code)
        {
            // Only the replying side can accept: the row must name the local code as
            // ReplayPlatformCode and still be in Request state.
            string sql = "UPDATE PlatformRelation SET RelationState = @trusted WHERE RequestPlatformCode = @code AND ReplayPlatformCode = @local AND RelationState = @request";
            return PlatformService.Execute(sql, new { local = PlatformFactory.Current.PlatformCode, code, trusted = PlatformRelationState.Trusted, request = PlatformRelationState.Request }) > 0;
        }

        /// <summary>
        /// 解除本地平台与该平台的互信关系
        /// </summary>
        public bool RelieveTrust(string code)
        {
            // Removes the relation whatever its state.
            return PlatformService.Execute("DELETE FROM PlatformRelation WHERE" + BetweenLocalAndCode, new { local = PlatformFactory.Current.PlatformCode, code }) > 0;
        }
    }
}
