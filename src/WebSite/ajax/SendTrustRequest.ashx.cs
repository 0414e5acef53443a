/*
 * HTTP handler that starts a trust request toward the platform given by platID through
 * PlatformRelationManager.SendTrustCenter and writes a plain-text result.
 */
using System.Web;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.DataExchange;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// 发起互信申请
    /// </summary>
    public class SendTrustRequest : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";            
            string id = context.Request["platID"];
            // A missing or empty platID writes nothing.
            if (!string.IsNullOrEmpty(id))
            {
                PlatformRelationManager trustMgr = new PlatformRelationManager();
                bool result = trustMgr.SendTrustCenter(id);
                if(result)
                {
                    context.Response.Write("发起互信请求成功");
                }
                else
                {
                    // The manager returns only false with no cause, so the failure text asks the
                    // user to check whether the target platform has already been synchronized.
                    context.Response.Write("发起互信请求失败,请查看目标平台是否已经同步");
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
