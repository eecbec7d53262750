/*
 * Entity classes for the HR lookup data that the workflow services read through EF Core. Employee
 * holds nullable codes that point at the lookup tables, each keyed by its own code. Foundation is
 * reached by a chain of tables: an employee's EmployeeLaborOffice row gives an establishment, and
 * the establishment gives a foundation. Users tie login ids to employees, and FirebaseUserDevice
 * ties device tokens to users. Some lookups name their Arabic column ArabicName and others
 * Arabic_Name, and each property must match its own table's column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Models.Workflow.BasicData.Enums;
using Models.Workflow.Enums;

namespace DAL.Workflow.ApplicationContext.Models
{
    /// <summary>
    /// EmployeeCode alone is not unique in the test data: employee 1 has one row for each of two
    /// contracts, and the services return both rows.
    /// </summary>
    public class Employee
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        /// <summary>
        /// When this is null, the Hijri hiring date also comes out null in the tests.
        /// </summary>
        public DateTime? HiringDate { get; set; }
        public int? LocationCode { get; set; }
        public int? LevelCode { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public int? CostCenter { get; set; }
        public int? PositionCode { get; set; }
        public int? SectionCode { get; set; }
        public int? DepartmentCode { get; set; }
        public int? DivisionCode { get; set; }
        public int ContractCode { get; set; }
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public int? NationalityCode { get; set; }
        public string EmployeeGuide { get; set; }
        public Sexes? Sex { get; set; }
    }

    public class Contract
    {
        [Key] public int ContractCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    public class Position
    {
        [Key] public int PositionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    public class Section
    {
        [Key] public int SectionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    public class Department
    {
        [Key] public int DepartmentCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    public class Division
    {
        [Key] public int DivisionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }

    public class Level
    {
        [Key] public int LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class Nationality
    {
        [Key] public int NationalityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class Foundation
    {
        [Key] public int FoundationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public class CostCenter
    {
        /// <summary>
        /// A C# member can't share its class's name, so the property is called CostCenter1 and the
        /// Column attribute maps it back to the CostCenter column.
        /// </summary>
        [Key, Column("CostCenter")] public int CostCenter1 { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// The tests show that the paged employee list leaves the cost center name null when its
        /// status is 2. The single-employee lookup still names that cost center.
        /// </summary>
        public eStatus Status { get; set; }
    }

    public class Establishment
    {
        [Key] public int EstablishmentCode { get; set; }
        public int? FoundationCode { get; set; }
    }

    public class EmployeeLaborOffice
    {
        [Key] public int EmployeeCode { get; set; }
        public int? EstablishmentCode { get; set; }
    }

    public class EmployeeExtend
    {
        /// <summary>
        /// In the test data this code equals the employee's EmployeeCode. ProfileImageName is
        /// appended to the SharePoint base address and folder to form the image path.
        /// </summary>
        [Key] public int EmployeeExtendCode { get; set; }
        public string ResidenceNumber { get; set; }
        public string ProfileImageName { get; set; }
    }

    public class User
    {
        /// <summary>
        /// One employee may have several users; employee 1 has users 10 and 11. A notification goes
        /// to the devices of all of them.
        /// </summary>
        public int UserId { get; set; }
        public int EmployeeCode { get; set; }
    }

    public class FirebaseUserDevice
    {
        /// <summary>
        /// The token itself is the key, so each token belongs to exactly one user.
        /// </summary>
        [Key] public string DeviceFirbaseTokenId { get; set; }
        public int UserId { get; set; }
    }

    public class NotificationTitle
    {
        [Key] public int NotificationTitleCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
