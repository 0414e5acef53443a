// Stand-in for the portal's resource control (VALRELIO.Runtime.WebControls): a plain control that renders nothing.
namespace VALRELIO.Runtime.WebControls
{
    public class ResourceManager : System.Web.UI.Control
    {
    }
}
