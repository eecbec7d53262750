/*
 * An employee's lookup record: identity, contact details, hiring and contract dates,
 * organizational codes with their names, nationality, residence number and profile image.
 * SecurityManager keeps one as the logged-in user's EmpData.
 */
using System;
using Models.Workflow.Enums;

namespace Models.Workflow.WFCommon.Dto
{
    public class EmployeeLookupDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public DateTime? HiringDate { get; set; }
        public string HiringDateString { get; set; }
        /// <summary>
        /// A string form. DateExtension.ConvertDateToHijri renders a date as Umm al-Qura
        /// dd/MM/yyyy.
        /// </summary>
        public string HiringDateHijri { get; set; }
        public int LocationCode { get; set; }
        public int? LevelCode { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public int? CostCenterCode { get; set; }
        public int? PositionCode { get; set; }
        public int? SectionCode { get; set; }
        /// <summary>
        /// SecurityUserEmployee lets a user see the employees who share their DepartmentCode.
        /// </summary>
        public int? DepartmentCode { get; set; }
        public int? DivisionCode { get; set; }
        /// <summary>
        /// Not nullable, matching the Employee key of EmployeeCode with ContractCode, so one
        /// employee can yield several records.
        /// </summary>
        public int ContractCode { get; set; }
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public string ContractName { get; set; }
        public string PositionName { get; set; }
        public string SectionName { get; set; }
        public string DepartmentName { get; set; }
        public string LevelName { get; set; }
        public string DivisionName { get; set; }
        public string CostCenterName { get; set; }
        public string NationalityName { get; set; }
        public string FoundationName { get; set; }
        public string ResidenceNumber { get; set; }
        public bool isFinancial { get; set; }
        public string EmployeeGuide { get; set; }
        /// <summary>
        /// Nullable, like the sex parameter of GetImagePathUser.
        /// </summary>
        public Sexes? Sex { get; set; }
        public string ImagePath { get; set; }
    }
}
