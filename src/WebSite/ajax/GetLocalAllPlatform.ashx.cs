/*
 * HTTP handler that lists the current platform's relations in the state named by the state query
 * value and writes them as a total/root object.
 */
using System;
using System.Web;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Runtime.Serialization.Json;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// Summary description for GetLocalAllPlatform
    /// </summary>
    public class GetLocalAllPlatform : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            PlatformManager platformMgr = new PlatformManager();
            // With no state parameter, the string -1 is passed to PlatformRelationState.ValueOf.
            string state = context.Request["state"] ?? "-1";
            Platform platform = PlatformFactory.Current;
            // If no platform is registered, nothing is written and the plain-text body stays
            // empty.
            if (platform != null)
            {
                PlatformWithState[] relations= platformMgr.QueryRelationByState(platform.PlatformCode, PlatformRelationState.ValueOf(state));
                if (relations.Length > 0)
                {
                    // Total is the array length; for example, four relations give total:4.
                    context.Response.Write(String.Format("{{total:{0},root:{1}}}", relations.Length, JSONHelper.SerializeToJsonString(relations)));
                }
                else
                {
                    context.Response.Write("{total:0,root:[]}");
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
