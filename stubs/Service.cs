// Stand-in for the runtime's service registry (VALRELIO.Runtime.Biz.Service), which can't be had:
// it owns the connection named TrustManagement in the config, gives the project's class for a service
// interface, and reads the table or view that a query entity's name ends with.
using System;
using System.Collections;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using Dapper;
using VALRELIO.Runtime.Biz.Query;

namespace VALRELIO.Runtime.Biz.Service
{
    public interface IQueryEntityService
    {
        IList GetEntityList(Criteria criteria);
    }

    public static class ServiceFactory
    {
        public static DbConnection CreateConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["TrustManagement"];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }

        public static T GetService<T>()
        {
            Type type = typeof(T).Assembly.GetTypes().First(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t));
            return (T)Activator.CreateInstance(type);
        }

        public static IQueryEntityService GetQueryService(string entityName)
        {
            return new QueryEntityService { View = entityName.Substring(entityName.LastIndexOf('.') + 1) };
        }

        private class QueryEntityService : IQueryEntityService
        {
            public string View;

            public IList GetEntityList(Criteria criteria)
            {
                using (DbConnection connection = CreateConnection())
                {
                    return connection.Query("SELECT * FROM " + View + criteria.Where, criteria.Parameters).ToList();
                }
            }
        }
    }
}
