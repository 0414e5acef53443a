/*
 * HTTP handler that ends the trust relation with the platform given by platID and notifies both
 * sides through the data-exchange sender. After PlatformRelationManager reports success, a
 * RelieveTrust message goes out with this platform as sender. The same message object, with its
 * IDs swapped, is then sent to the host of the peer's internet address. An empty or missing platID
 * produces an empty response.
 */
using System;
using System.Web;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.DataExchange;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Services.TrustManagement.WebSite.Services.TrustCenter.ajax
{
    /// <summary>
    /// 解除平台互信关系
    /// </summary>
    public class RelieveTrust : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string id = context.Request["platID"];
            if (!string.IsNullOrEmpty(id))
            {                
                PlatformRelationManager trustMgr = new PlatformRelationManager();
                bool result = trustMgr.RelieveTrust(id);
                if (result)
                {
                    long fromPlatId = PlatformFactory.Current.PlatformkeyID;
                    // platID is used here as the numeric key ID and below as the platform code in
                    // the lookup; a non-numeric value makes Convert.ToInt64 throw.
                    long toPlatId = Convert.ToInt64(id);
                    DataExchangeMessage message = new DataExchangeMessage();
                    message.OpType = "RelieveTrust";
                    message.FromPlatformkeyID = fromPlatId;
                    message.ToPlatformkeyID = toPlatId;
                    IDataExchangeSender sender = DataExchangeSenderFactory.CreateSender();
                    sender.SendMessageAsync(message);
                    message.ToPlatformkeyID = fromPlatId;
                    message.FromPlatformkeyID = toPlatId;
                    IPlatformService platMgr = ServiceFactory.GetService<IPlatformService>();
                    Platform platform = platMgr.GetEntityByPlatformCode(id);
                    if (platform != null)
                    {
                        Uri toUri = new Uri(platform.PlatformInternet);
                        sender.SendMessageAsync(message, toUri.Host, null);  
                    } 
                    context.Response.Write("解除互信请求成功");
                }
                else
                {
                    context.Response.Write("解除互信请求失败");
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
