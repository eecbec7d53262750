/*
 * EF Core context over the workflow database, which holds employees, their contracts and
 * organizational lookup tables, users, Firebase device registrations and notification titles. It
 * opens on the connection ConnectionManager returns from configuration and reads without change
 * tracking. ExecuteNonQuery lets callers write with raw SQL.
 */
using System.Data.Common;
using DAL.Workflow.ApplicationContext.Models;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public class WorkflowContext : DbContext
    {
        public DbSet<Employee> Employees { get; set; }
        public DbSet<Contract> Contracts { get; set; }
        public DbSet<Position> Positions { get; set; }
        public DbSet<Section> Sections { get; set; }
        public DbSet<Department> Departments { get; set; }
        public DbSet<Level> Levels { get; set; }
        public DbSet<Division> Divisions { get; set; }
        public DbSet<CostCenter> CostCenters { get; set; }
        public DbSet<Nationality> Nationalities { get; set; }
        public DbSet<Foundation> Foundations { get; set; }
        public DbSet<Establishment> Establishments { get; set; }
        public DbSet<EmployeeLaborOffice> EmployeeLaborOffices { get; set; }
        public DbSet<EmployeeExtend> EmployeesExtend { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<FirebaseUserDevice> FirebaseUserDevices { get; set; }
        public DbSet<NotificationTitle> NotificationTitles { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // No tracking: rows that ExecuteNonQuery changes read afresh.
            optionsBuilder.UseSqlite((DbConnection)SST.Dapper.ApplicationContext.ConnectionManager.GetConectionByConfig())
                .UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
        }

        // An employee has a row for each of its contracts.
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The key pairs EmployeeCode with ContractCode, so one EmployeeCode can appear in
            // several rows. A lookup by EmployeeCode alone, such as the department query of
            // SecurityUserEmployee, may therefore return several values, which is why its result
            // is made Distinct.
            modelBuilder.Entity<Employee>().HasKey(x => new { x.EmployeeCode, x.ContractCode });
        }

        /// <summary>
        /// Sends the text as given, without parameters, and returns the affected row count.
        /// </summary>
        public int ExecuteNonQuery(string query)
        {
            return Database.ExecuteSqlRaw(query);
        }
    }
}
