// Stand-in for the sign-in gate (VALRELIO.Services.AccessGate.Api): reads PlatId and PlatName from appSettings.
using System.Configuration;

namespace VALRELIO.Services.AccessGate.Api
{
    public class AccessGateServiceProvider
    {
        public static readonly AccessGateServiceProvider Instance = new AccessGateServiceProvider();

        public long PlatId
        {
            get { return long.Parse(ConfigurationManager.AppSettings["PlatId"]); }
        }

        public string PlatName
        {
            get { return ConfigurationManager.AppSettings["PlatName"]; }
        }
    }
}
