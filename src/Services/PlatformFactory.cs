/*
 * Gives the local platform and looks platforms up by code, both through IPlatformService; a
 * platform set into Current overrides the database read until Current is set back to null.
 */
using System.Linq;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.TrustManagement.Entities;

namespace VALRELIO.Services.TrustManagement.Services
{
    public static class PlatformFactory
    {
        private static Platform current;

        /// <summary>
        /// 本地平台及其互信关系，未注册时为 null；未设置时每次从库中读取
        /// </summary>
        public static Platform Current
        {
            get
            {
                // A set value is returned as it is, so later changes to the Platform table do not
                // show through it.
                if (current != null)
                {
                    return current;
                }
                LocalPlatformCriteria criteria = new LocalPlatformCriteria();
                return ServiceFactory.GetService<IPlatformService>().GetEntityList(criteria.GetCriteria()).FirstOrDefault();
            }
            set
            {
                current = value;
            }
        }

        public static Platform GetPlatformByCode(string platformCode)
        {
            return ServiceFactory.GetService<IPlatformService>().GetEntityByPlatformCode(platformCode);
        }
    }
}
