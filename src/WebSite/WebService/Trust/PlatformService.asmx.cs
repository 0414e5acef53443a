/*
 * ASMX web service that exposes this site's platform data as PlatformDTO objects. GetLocalPlatform
 * reads the local platform record through IPlatformService and attaches each peer whose relation
 * state is Trusted. GetPlatformByCode returns one platform's basic fields, looked up by code. Both
 * methods return null when no matching record exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.TrustManagement.DistributedServices.DTO;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;

namespace VALRELIO.Services.TrustManagement.WebSite.WebService.Trust
{
    /// <summary>
    /// PlatformService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://www.platform-vendor.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class PlatformService : System.Web.Services.WebService
    {
        [WebMethod]
        public PlatformDTO GetLocalPlatform()
        {
            PlatformDTO dto = new PlatformDTO();
            LocalPlatformCriteria criteria = new LocalPlatformCriteria();
            IPlatformService platMgr = ServiceFactory.GetService<IPlatformService>();            
            // The local-platform criteria can match several rows; only the first is used, and an
            // empty list makes the method return null.
            IList<Platform> plats = platMgr.GetEntityList(criteria.GetCriteria());
            if(plats.Count>0)
            {
                Platform plat = plats[0];
                dto.PlatformInternet = plat.PlatformInternet;
                dto.PlatformIntranet = plat.PlatformIntranet;
                dto.PlatformCode = plat.PlatformCode;
                dto.PlatformName = plat.PlatformName;
                dto.IsTrustCenter = plat.IsTrustCenter;
                // Relations are queried by the local platform's code, and every state other than
                // Trusted is filtered out before copying.
                PlatformWithState[] platforms = platMgr.QueryPlatforms(plat.PlatformCode);
                foreach (PlatformWithState state in platforms.Where(p => p.RelationState == PlatformRelationState.Trusted))
                {
                    PlatformDTO pdto = new PlatformDTO();
                    pdto.PlatformInternet = state.PlatformInternet;
                    pdto.PlatformIntranet = state.PlatformIntranet;
                    // Peer DTOs carry TrustCenterWebSite but not IsTrustCenter, the reverse of the
                    // local DTO filled above.
                    pdto.TrustCenterWebSite = state.TrustCenterWebSite;
                    pdto.PlatformCode = state.PlatformCode;
                    pdto.PlatformName = state.PlatformName;
                    dto.RelationPlatforms.Add(pdto);
                }
                return dto;
            }
            return null;
        }

        [WebMethod]
        public PlatformDTO GetPlatformByCode(string platformCode)
        {
            IPlatformService platMgr = ServiceFactory.GetService<IPlatformService>();
            Platform plat = platMgr.GetEntityByPlatformCode(platformCode);
            if(plat==null)
            {
                return null;
            }
            // Only these five fields are filled; IsTrustCenter is not set here.
            return new PlatformDTO { PlatformCode = plat.PlatformCode, PlatformInternet = plat.PlatformInternet, PlatformIntranet = plat.PlatformIntranet, PlatformName = plat.PlatformName, TrustCenterWebSite = plat.TrustCenterWebSite };
        }
    }
}
