namespace VALRELIO.Services.TrustManagement.WebSite
{
    public partial class PlatformRelationManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::VALRELIO.Runtime.WebControls.ResourceManager ff;
    }
}
