/*
 * Reads platforms and relations with Dapper, which maps columns to properties by name, and runs
 * single SQL statements. Each method opens its own connection and disposes it.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Dapper;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.TrustManagement.Entities;

namespace VALRELIO.Services.TrustManagement.Services
{
    public class PlatformService : IPlatformService
    {
        public IList<Platform> GetEntityList(Criteria criteria)
        {
            using (DbConnection connection = ServiceFactory.CreateConnection())
            {
                List<Platform> platforms = connection.Query<Platform>("SELECT * FROM Platform" + criteria.Where, criteria.Parameters).ToList();
                // Every relation row is read once and shared out in memory below.
                List<PlatformRelation> relations = connection.Query<PlatformRelation>("SELECT * FROM PlatformRelation").ToList();
                foreach (Platform platform in platforms)
                {
                    // A relation goes to each platform whose code is on either side, so one 2→3
                    // row appears in both platform 2's and platform 3's lists.
                    platform.PlatRelationList = relations.Where(r => r.RequestPlatformCode == platform.PlatformCode || r.ReplayPlatformCode == platform.PlatformCode).ToList();
                }
                return platforms;
            }
        }

        public Platform GetEntityByPlatformCode(string platformCode)
        {
            Criteria criteria = new Criteria();
            criteria.SetFilter(Filter.Equal("PlatformCode", platformCode));
            return GetEntityList(criteria).FirstOrDefault();
        }

        public PlatformWithState[] QueryPlatforms(string platformCode)
        {
            using (DbConnection connection = ServiceFactory.CreateConnection())
            {
                // The CASE picks the other side's code: for row 2→3 and platformCode "3", it joins
                // platform 2. The inner join drops relations whose other code has no Platform row.
                return connection.Query<PlatformWithState>("SELECT p.*, r.RelationState FROM PlatformRelation r JOIN Platform p ON p.PlatformCode = CASE r.RequestPlatformCode WHEN @platformCode THEN r.ReplayPlatformCode ELSE r.RequestPlatformCode END WHERE @platformCode IN (r.RequestPlatformCode, r.ReplayPlatformCode)", new { platformCode }).ToArray();
            }
        }

        /// <summary>
        /// 执行一条 SQL，返回受影响的行数
        /// </summary>
        internal static int Execute(string sql, object param)
        {
            using (DbConnection connection = ServiceFactory.CreateConnection())
            {
                // When param is a sequence, Dapper runs the statement once per element and returns
                // the summed row count, which JoinTrustCenter relies on.
                return connection.Execute(sql, param);
            }
        }
    }
}
