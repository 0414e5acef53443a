/*
 * Trust-center side: lists every platform except the local one and approves platforms by
 * PlatformID.
 */
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.AccessGate.Api;
using VALRELIO.Services.TrustManagement.Entities;

namespace VALRELIO.Services.TrustManagement.Services
{
    public class TrustCenterManager
    {
        /// <summary>
        /// 除本地平台外的所有平台
        /// </summary>
        public IList<Platform> GetAllPlatform()
        {
            string localCode = AccessGateServiceProvider.Instance.PlatId.ToString();
            IList<Platform> platforms = ServiceFactory.GetService<IPlatformService>().GetEntityList(new Criteria());
            return platforms.Where(p => p.PlatformCode != localCode).ToList();
        }

        /// <summary>
        /// 批准平台加入互信中心，每个平台都找到时为 true
        /// </summary>
        public bool JoinTrustCenter(string[] ids)
        {
            // Runs once per id and compares the total with the count. With ids 2 and 9 and no
            // platform 9, the total is 1 of 2 and the result is false, though this call still
            // updates platform 2.
            return PlatformService.Execute("UPDATE Platform SET IsAgree = 1 WHERE PlatformID = @id", ids.Select(id => new { id })) == ids.Length;
        }
    }
}
