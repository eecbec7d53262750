/*
 * EF Core context that reads SharePoint path settings on the connection that ConnectionManager
 * returns from configuration, through the SQLite provider.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;

namespace DAL.RALLATOR.Models
{
    public class BasicDataContext : DbContext
    {
        public DbSet<SharePointSettings> SharePointSetting { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite((DbConnection)SST.Dapper.ApplicationContext.ConnectionManager.GetConectionByConfig());
        }
    }

    /// <summary>
    /// Keyless, so rows can be queried but not tracked or updated by key.
    /// </summary>
    [Keyless]
    public class SharePointSettings
    {
        public string MainPath { get; set; }
        public string EmployeeFolder { get; set; }
    }
}
