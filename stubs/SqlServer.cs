// Stand-in for SQL Server, the product's database, which does not run here: SQLite (Microsoft.Data.Sqlite),
// with the database file attached as the schema dbo, so that both Dapper and EF Core run the project's T-SQL
// unchanged; T-SQL's Convert(date, x) is run as SQLite's datetime(date(x)).
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqlServerConnection : SqliteConnection
    {
        private readonly string file;

        public SqlServerConnection(string connectionString) : base("Data Source=:memory:;Pooling=False")
        {
            file = new SqliteConnectionStringBuilder(connectionString).DataSource;
        }

        public override void Open()
        {
            base.Open();
            using SqliteCommand attach = CreateCommand();
            attach.CommandText = "ATTACH DATABASE $file AS dbo";
            attach.Parameters.AddWithValue("$file", file);
            attach.ExecuteNonQuery();
        }

        public override SqliteCommand CreateCommand() => new SqlServerCommand { Connection = this };

        // Creates a new database file from the shipped schema (Schema.sql beside the program), runs the scripts given
        // in it and returns its connection string.
        public static string CreateDatabase(string file, params string[] scripts)
        {
            File.Delete(file);
            using SqliteConnection connection = new SqliteConnection($"Data Source={file};Pooling=False");
            connection.Open();
            foreach (string script in scripts.Prepend(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"))))
                new SqliteCommand(script, connection).ExecuteNonQuery();
            return $"Data Source={file}";
        }
    }

    class SqlServerCommand : SqliteCommand
    {
        public override string CommandText
        {
            get => base.CommandText;
            set => base.CommandText = Regex.Replace(value, @"Convert\(\s*date\s*,([^)]*)\)", "datetime(date($1))", RegexOptions.IgnoreCase);
        }
    }
}
