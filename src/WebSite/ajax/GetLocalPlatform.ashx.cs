/*
 * HTTP handler that returns the current platform as {success:true,data:...} and always reports
 * success.
 */
using System;
using System.Web;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Services.AccessGate.Api;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// Summary description for GetLocalPlatform
    /// </summary>
    public class GetLocalPlatform : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            Platform platform = PlatformFactory.Current;
            // With no registered platform, a Platform holding only the access gate's ID (as a
            // string) and name is serialized instead, so the response keeps the same shape.
            if (platform == null)
            {
                platform = new Platform { PlatformCode = AccessGateServiceProvider.Instance.PlatId.ToString(), PlatformName = AccessGateServiceProvider.Instance.PlatName };
            }
            // The data value is the serializer's output, embedded directly into the wrapper
            // string.
            context.Response.Write(String.Format("{{success:true,data:{0}}}", JSONHelper.SerializeToJsonString(platform)));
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
