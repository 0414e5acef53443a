namespace VALRELIO.Services.TrustManagement.Web
{
    public partial class PlatformRelation
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::VALRELIO.Runtime.WebControls.ResourceManager ff;
    }
}
