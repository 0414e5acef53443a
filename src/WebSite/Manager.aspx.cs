using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VALRELIO.Services.TrustManagement.WebSite
{
    public partial class PlatformRelationManage : System.Web.UI.Page
    {        
    }
}
