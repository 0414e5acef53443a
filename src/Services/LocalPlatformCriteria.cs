/*
 * Builds the filter that picks the platform row whose code is the signed-in platform's id as text.
 */
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Services.AccessGate.Api;

namespace VALRELIO.Services.TrustManagement.Services
{
    /// <summary>
    /// 本地平台：编码为门户平台标识的平台
    /// </summary>
    public class LocalPlatformCriteria
    {
        public Criteria GetCriteria()
        {
            Criteria criteria = new Criteria();
            // PlatId is a number, so a stored code such as "007" would not match id 7, whose text
            // is "7".
            criteria.SetFilter(Filter.Equal("PlatformCode", AccessGateServiceProvider.Instance.PlatId.ToString()));
            return criteria;
        }
    }
}
