/*
 * HTTP handler that lists every platform returned by TrustCenterManager as an object holding a
 * total count and a root array of serialized platforms.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Serialization;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Services.TrustManagement.Services;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// Summary description for GetAllPlatform
    /// </summary>
    public class GetAllPlatform : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            TrustCenterManager trustCenterMgr= new TrustCenterManager();
            IList<Platform> platformList = trustCenterMgr.GetAllPlatform();
            if(platformList.Count>0)
            {
                // Doubled braces are literal in String.Format, so two platforms give
                // {total:2,root:[...]}, with the keys unquoted as in a JavaScript literal.
                context.Response.Write(String.Format("{{total:{0},root:{1}}}",platformList.Count, JSONHelper.SerializeToJsonString(platformList)));
            }
            else
            {
                // An empty list still yields the same shape, so the client gets one format in both
                // cases.
                context.Response.Write("{total:0,root:[]}");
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
