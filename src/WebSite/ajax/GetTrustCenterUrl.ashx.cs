/*
 * HTTP handler that writes the trust center's address as plain text. It uses the platform's own
 * internet address when the platform is the trust center, and its configured trust-center website
 * otherwise.
 */
using System.Web;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Services.AccessGate.Api;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    public class GetTrustCenterUrl : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // The URL stays empty when no platform is registered, so the client receives an empty
            // body.
            string url = string.Empty;
            if(PlatformFactory.Current!=null)
            {
                if(PlatformFactory.Current.IsTrustCenter)
                {
                    url = PlatformFactory.Current.PlatformInternet;
                }
                else
                {
                    url = PlatformFactory.Current.TrustCenterWebSite;                
                }
            }
            context.Response.Write(url);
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
