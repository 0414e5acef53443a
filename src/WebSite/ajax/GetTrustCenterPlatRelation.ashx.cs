/*
 * HTTP handler that finds every platform relation in which the given code appears on either side.
 * It queries the PlatformRelationQueryEntity through the generic query service and returns the
 * matches as a total/root object.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Services.TrustManagement.Services;
using VALRELIO.Services.TrustManagement.Entities;
using VALRELIO.Runtime.Serialization.Json;
using VALRELIO.Services.AccessGate.Api;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Services.TrustManagement.WebSite.ajax
{
    /// <summary>
    /// Summary description for GetTrustCenterPlatRelation
    /// </summary>
    public class GetTrustCenterPlatRelation : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string code = context.Request["code"];
            // An empty or missing code leaves the response body empty.
            if (!string.IsNullOrEmpty(code))
            {
                IQueryEntityService queryService = ServiceFactory.GetQueryService("VALRELIO.Services.TrustManagement.PlatformRelationQueryEntity");
                Criteria criteria = new Criteria();
                // The OR filter matches a relation whether the code belongs to the requesting
                // platform or the replying one, so relations in both directions are returned.
                Filter filter = Filter.Equal("ReplayPlatformCode", code) | Filter.Equal("RequestPlatformCode", code);
                criteria.SetFilter(filter);
                // The result is a non-generic IList, which is counted and serialized as it is.
                System.Collections.IList list = queryService.GetEntityList(criteria);
                if (list.Count > 0)
                {
                    context.Response.Write(String.Format("{{total:{0},root:{1}}}", list.Count, JSONHelper.SerializeToJsonString(list)));
                }
                else
                {
                    context.Response.Write("{total:0,root:[]}");
                }
            }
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
