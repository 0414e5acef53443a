/*
 * HTTP handler that saves the local platform from posted form fields. It builds a Platform marked
 * IsLocal, passes it to PlatformManager.PlatformSubmit, and replies with a success flag and a
 * message.
 */
using System;
using System.Web;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Runtime.Serialization.Json;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    public class PlatformSubmit : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            long id = 0;
            // An absent or non-numeric PlatformID leaves id at 0, because TryParse sets its output
            // to 0 on failure.
            long.TryParse(context.Request.Form["PlatformID"],out id);
            string code = context.Request.Form["PlatformCode"];
            string name = context.Request.Form["PlatformName"];
            string internet = context.Request.Form["PlatformInternet"];
            string intranet = context.Request.Form["PlatformIntranet"];
            string trustCenterSite = context.Request.Form["TrustCenterWebSite"];
            bool isTrustCenter = false;
            // Any non-empty value counts as true, such as a checkbox posting "on" or even the text
            // "false"; only an absent or empty field gives false.
            if (!string.IsNullOrEmpty(context.Request.Form["IsTrustCenter"]))
            {
                isTrustCenter = true;
            }
            Platform platform = new Platform();
            PlatformManager platformMgr = new PlatformManager();
            platform.PlatformID = id;  
            platform.PlatformCode = code;
            platform.PlatformName = name;
            // Every platform saved through this handler is flagged as local, whatever was posted.
            platform.IsLocal = true;
            platform.IsTrustCenter = isTrustCenter;
            platform.PlatformInternet = internet;
            platform.PlatformIntranet = intranet;
            platform.TrustCenterWebSite = trustCenterSite;
            bool result = platformMgr.PlatformSubmit(platform);
            if(result)
            {
                // The reply uses unquoted keys and single-quoted strings, a JavaScript literal
                // rather than strict JSON.
                context.Response.Write("{success:true,msg:'成功'}");
            }
            else
            {
                context.Response.Write("{success:false,msg:'失败'}");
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
