/*
 * Reads platforms and their relations; PlatformService implements it, and callers get it through
 * ServiceFactory.GetService.
 */
using System.Collections.Generic;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Services.TrustManagement.Entities;

namespace VALRELIO.Services.TrustManagement.Services
{
    public interface IPlatformService
    {
        /// <summary>
        /// Each platform matching the criteria comes with its PlatRelationList filled.
        /// </summary>
        IList<Platform> GetEntityList(Criteria criteria);

        /// <summary>
        /// 按编码取平台，没有时为 null
        /// </summary>
        Platform GetEntityByPlatformCode(string platformCode);

        /// <summary>
        /// 与该编码的平台有互信关系的平台，带关系状态
        /// </summary>
        PlatformWithState[] QueryPlatforms(string platformCode);
    }
}
