/*
 * HTTP handler that pulls the platform list from the trust center into this site. It does so only
 * for a registered platform that is not itself the trust center and whose own record is marked
 * agreed.
 */
using System.Web;
using VALRELIO.Services.TrustManagement.Services;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// SyncPlatform 的摘要说明
    /// </summary>
    public class SyncPlatform : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // An unregistered site gets an empty body.
            if(PlatformFactory.Current!=null)
            {
                // A trust center is told that it does not need to sync.
                if(PlatformFactory.Current.IsTrustCenter)
                {
                    context.Response.Write("本平台为互信中心不要同步");
                    return;
                }
                // Approval is read from the record fetched by the platform's code, not from the
                // cached Current object.
                if(PlatformFactory.GetPlatformByCode(PlatformFactory.Current.PlatformCode).IsAgree)
                {
                    PlatformManager platformMgr = new PlatformManager();
                    platformMgr.SyncPlatformFromTrustCenter();
                    context.Response.Write("同步完毕");
                }
                else
                {
                    context.Response.Write("互信中心未批准本平台加入互信中心");
                    return;
                }
                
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
