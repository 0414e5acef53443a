/*
 * HTTP handler that checks whether the URL in the url parameter answers a web request with status
 * 200, writing either a connected message or a contact-the-administrator message.
 */
using System;
using System.Net;
using System.IO;
using System.Web;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// PingTrustCenter 的摘要说明
    /// </summary>
    public class PingTrustCenter : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string url = context.Request["url"];
            try
            {
                // Only 200 counts as success; a 204 reply, for example, arrives without an
                // exception but is still reported as failure.
                if (Ping(url) == HttpStatusCode.OK)
                {
                    context.Response.Write("连接成功");
                }
                else
                {
                    context.Response.Write("地址不正确，请与管理员联系");
                }
            }
            catch
            {
                context.Response.Write("地址不正确，请与管理员联系");
            }
            
        }

        private HttpStatusCode Ping(string url)
        { 
            Uri uri = new Uri(url);
            // Schemes other than http and https, such as ftp or file, are rejected without sending
            // any request.
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                return HttpStatusCode.BadRequest;
            }
            WebRequest wReq = WebRequest.Create(uri); // 建立请求协议
            HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse(); // 获得响应
            HttpStatusCode resp = wResp.StatusCode;
            wResp.Close();
            return resp;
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
