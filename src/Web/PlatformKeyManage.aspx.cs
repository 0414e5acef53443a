/*
 * Page code-behind that, when a current platform exists and isn't a trust center, redirects to a
 * no-authorization page with a URL-encoded error message.
 */
using System;
using System.Web.UI;
using System.Web;

namespace VALRELIO.Services.TrustManagement.Web
{
    public partial class PlatformRelation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Entities.Platform platform = Services.PlatformFactory.Current;
            // With no current platform the page renders normally.
            if (platform != null && !platform.IsTrustCenter)
            {
                Response.Redirect("~/Portal/Error/NoAuthPage.htm?error=" + Server.UrlEncode("该平台不是互信中心！"));
                Response.End();
                return;
            }
        }
    }
}
