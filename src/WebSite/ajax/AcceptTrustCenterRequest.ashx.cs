/*
 * HTTP handler that accepts a pending trust-center request for the platform named by platID and
 * writes a plain-text success or failure message.
 */
using System.Web;
using VALRELIO.Services.TrustManagement.Services;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// Summary description for AcceptTrustCenterRequest
    /// </summary>
    public class AcceptTrustCenterRequest : IHttpHandler
    {
        
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string platID = context.Request["platID"];
            // A missing or empty platID returns an empty body rather than a failure message.
            if(!string.IsNullOrEmpty(platID))
            {
                PlatformRelationManager relationMgr = new PlatformRelationManager();
                bool result =relationMgr.AcceptTrustCenter(platID);
                if(result)
                {
                    context.Response.Write("接受请求成功");
                }
                else
                {
                    context.Response.Write("接受请求失败");
                }
            }
        }
 
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
