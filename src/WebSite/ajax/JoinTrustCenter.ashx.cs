/*
 * HTTP handler that asks TrustCenterManager to join the platforms listed in ids and writes a
 * plain-text success or failure message.
 */
using System;
using System.Web;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Runtime.Serialization.Json;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// Summary description for JoinTrustCenter
    /// </summary>
    public class JoinTrustCenter : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string ids = context.Request["ids"];
            // A missing or empty ids value leaves the body empty.
            if(!string.IsNullOrEmpty(ids))
            {
                TrustCenterManager trustMgr = new TrustCenterManager();
                // ids is a comma-separated list; for example, "12,15" becomes ["12","15"], and a
                // trailing comma adds an empty entry that is passed on as it is.
                bool result = trustMgr.JoinTrustCenter(ids.Split(new[]{','}));
                if(result)
                {
                    context.Response.Write("加入互信中心成功");
                }
                else
                {
                    context.Response.Write("加入互信中心失败");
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
