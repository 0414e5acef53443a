/*
 * Page code-behind with no load logic, so the page renders from its markup and its declared
 * resource manager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VALRELIO.Services.TrustManagement.Web
{
    public partial class PlatformRegist : System.Web.UI.Page
    {       
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
