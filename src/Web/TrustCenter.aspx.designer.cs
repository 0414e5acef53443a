namespace VALRELIO.Services.TrustManagement.Web
{
    public partial class PlatformRegist
    {
        protected global::VALRELIO.Runtime.WebControls.ResourceManager ff;
    }
}
