/*
 * Declares the common workflow service. Employees are found by a predicate over the Employee
 * entity and come back as EmployeeLookupDto, singly, as a list, as a dictionary keyed by int or
 * one page at a time. The service can also move an employee to a new department, section and
 * position, send a mobile push for a NotifyMessage, and build a profile image path.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DAL.Workflow.ApplicationContext.Models;
using DAL.Workflow.Entities.Dtos;
using Models.Workflow.Enums;
using Models.Workflow.Requests.Dto;
using Models.Workflow.WFCommon.Dto;

namespace BLL.Workflow._IAppServices
{
    /// <summary>
    /// Has no members, so it serves only as a marker type.
    /// </summary>
    public interface ILogData { }

    /// <summary>
    /// Has no members, so it serves only as a marker type.
    /// </summary>
    public interface ISendMailData { }

    public interface IWfCommonAppService
    {
        EmployeeLookupDto GetEmployeeData(Expression<Func<Employee, bool>> predicate);
        EmployeeLookupDto GetEmployeeCodeByUserId(int userId);
        void UpdateEmployeeDepartmentSectionPosition(int? employeeCode, int? newDepartmentCode, int? newSectionCode, int? newPositionCode);
        void SendNotificationToMobileDevice(NotifyMessage notifyMessage);
        string GetImagePathUser(string employeeExtendCode, Sexes? sex, out string profileImageName);
        List<EmployeeLookupDto> GetEmployees(Expression<Func<Employee, bool>> predicate);
        Dictionary<int, List<EmployeeLookupDto>> GetEmployeesIn(Expression<Func<Employee, bool>> predicate);
        /// <summary>
        /// The page number defaults to 1 and the page size to 10. PaginationResult pairs the page's
        /// records with a TotalCount.
        /// </summary>
        PaginationResult<List<EmployeeLookupDto>> GetEmployeesWithPaging(Expression<Func<Employee, bool>> predicate, int pageIndex = 1, int pageSize = 10);
        PaginationResult<List<EmployeeLookupDto>> GetEmployeesInWithPaging(Expression<Func<Employee, bool>> predicate, int pageIndex = 1, int pageSize = 10);
    }
}
