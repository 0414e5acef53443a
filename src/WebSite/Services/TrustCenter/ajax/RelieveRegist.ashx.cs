/*
 * HTTP handler that unregisters the local platform and answers in plain text. It checks in a fixed
 * order and refuses at the first problem: no current platform, any remaining trust relation, or,
 * for a trust center, any member platform still marked agreed. Only after these checks pass does
 * PlatformManager remove the registration, and on success the shared PlatformFactory.Current is
 * cleared.
 */
using System.Web;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Services.TrustManagement.Services;

namespace VALRELIO.Services.TrustManagement.WebSite.Services.TrustCenter.ajax
{
    /// <summary>
    /// 解除平台注册
    /// </summary>
    public class RelieveRegist : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            if(PlatformFactory.Current==null)
            {
                context.Response.Write("您还未注册！");
                return;
            }
            if(PlatformFactory.Current.PlatRelationList.Count>0)
            {
                context.Response.Write("请您先解除互信关系！");
                return;
            }
            if(PlatformFactory.Current.IsTrustCenter)
            {
                TrustCenterManager tcMgr = new TrustCenterManager();
                IList<Platform> plats = tcMgr.GetAllPlatform();
                // Only agreed platforms block the removal; for example, three listed platforms
                // with none agreed let unregistering go ahead.
                if(plats.Where(p=>p.IsAgree).ToList().Count>0)
                {
                    context.Response.Write("请您先解除该中心下的所有平台！");
                    return;
                }
            }
            PlatformManager platMgr = new PlatformManager();
            if(platMgr.RelievePlatform())
            {
                // Clearing the cached platform makes later handlers, such as GetTrustCenterUrl and
                // SyncPlatform, treat this site as unregistered.
                PlatformFactory.Current = null;
                context.Response.Write("解除注册成功！");
            }
            else
            {
                context.Response.Write("解除注册失败！");
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
