// Stand-in for SST.Dapper, the maker's data layer (no registry serves it): hands each query on to Dapper, on a
// connection to the configured database (here the SQL Server stand-in).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using SqlServerStandIn;

namespace SST.Dapper
{
    public static class DapperDataLayer
    {
        public static List<T> Query<T>(IDbConnection connection, string query, object param) => connection.Query<T>(query, param).ToList();

        public static Task<IEnumerable<T>> QueryAsync<T>(IDbConnection connection, string query, object param) => connection.QueryAsync<T>(query, param);
    }

    public static class ApplicationContext
    {
        public static class ConnectionManager
        {
            // The configured database's connection string, set by the program at start.
            public static string ConnectionString { get; set; }

            public static IDbConnection GetConectionByConfig() => new SqlServerConnection(ConnectionString);
        }
    }
}
