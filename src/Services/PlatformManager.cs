/*
 * Writes platform rows, lists a platform's relations by state and asks the trust center to sync
 * over data exchange. Writes go through PlatformService.Execute and count as success when at least
 * one row is affected.
 */
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.DataExchange;
using VALRELIO.Services.TrustManagement.Entities;

namespace VALRELIO.Services.TrustManagement.Services
{
    public class PlatformManager
    {
        /// <summary>
        /// 新增（PlatformID 为0）或修改平台；编码已被其他平台占用时不写入
        /// </summary>
        public bool PlatformSubmit(Platform platform)
        {
            // PlatformID 0 picks INSERT ... SELECT; any other value updates that row; both end in
            // the NOT EXISTS clause appended below.
            string sql = platform.PlatformID == 0
                ? "INSERT INTO Platform (PlatformCode, PlatformName, PlatformInternet, PlatformIntranet, TrustCenterWebSite, IsLocal, IsTrustCenter) SELECT @PlatformCode, @PlatformName, @PlatformInternet, @PlatformIntranet, @TrustCenterWebSite, @IsLocal, @IsTrustCenter WHERE "
                : "UPDATE Platform SET PlatformCode = @PlatformCode, PlatformName = @PlatformName, PlatformInternet = @PlatformInternet, PlatformIntranet = @PlatformIntranet, TrustCenterWebSite = @TrustCenterWebSite, IsLocal = @IsLocal, IsTrustCenter = @IsTrustCenter WHERE PlatformID = @PlatformID AND ";
            // The row being written is left out of the code check. Inserting code "1" while
            // platform 1 holds it adds nothing, and platform 2 updating to "1" changes nothing, so
            // both return false.
            return PlatformService.Execute(sql + "NOT EXISTS (SELECT 1 FROM Platform WHERE PlatformCode = @PlatformCode AND PlatformID <> @PlatformID)", platform) > 0;
        }

        /// <summary>
        /// 删除本地平台
        /// </summary>
        public bool RelievePlatform()
        {
            Criteria criteria = new LocalPlatformCriteria().GetCriteria();
            // Deletes only the platform row; relations that name its code are left as they are.
            return PlatformService.Execute("DELETE FROM Platform" + criteria.Where, criteria.Parameters) > 0;
        }

        public PlatformWithState[] QueryRelationByState(string platformCode, int state)
        {
            PlatformWithState[] platforms = ServiceFactory.GetService<IPlatformService>().QueryPlatforms(platformCode);
            // State -1 (All) keeps every row; any other value keeps only rows in that state.
            return platforms.Where(p => state == PlatformRelationState.All || p.RelationState == state).ToArray();
        }

        /// <summary>
        /// 通过数据交换向互信中心请求同步平台
        /// </summary>
        public void SyncPlatformFromTrustCenter()
        {
            Criteria criteria = new Criteria();
            criteria.SetFilter(Filter.Equal("IsTrustCenter", true));
            // Needs at least one platform flagged as trust center; the first one read is used.
            Platform trustCenter = ServiceFactory.GetService<IPlatformService>().GetEntityList(criteria)[0];
            DataExchangeMessage message = new DataExchangeMessage();
            message.OpType = "SyncPlatform";
            message.FromPlatformkeyID = PlatformFactory.Current.PlatformkeyID;
            message.ToPlatformkeyID = trustCenter.PlatformkeyID;
            DataExchangeSenderFactory.CreateSender().SendMessageAsync(message);
        }
    }
}
