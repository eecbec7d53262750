using System;
using System.IO;
using SqlServerStandIn;
using SST.Dapper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BLL.Workflow.Tests
{
    static class TestDatabase
    {
        // Points the connection manager at a new database created from the shipped schema, holding the rows given.
        public static void New(params string[] rows)
        {
            // A fresh temp file per call keeps tests apart. The shared static connection string is
            // why tests run serially.
            ApplicationContext.ConnectionManager.ConnectionString = SqlServerConnection.CreateDatabase(Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db"), rows);
        }
    }
}
