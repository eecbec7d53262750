using System.Collections.Generic;
using System.Linq;
using BLL.Workflow.UserLogin;
using DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.Helper
{
    public static class SecurityHelper
    {
        // The employees whose financial data the user of this employee code may see: those of its own department.
        public static IEnumerable<int> SecurityUserEmployee(this int employeeCode, ISecurityManager securityManager)
        {
            using WorkflowContext dbContext = new WorkflowContext();
            IQueryable<int?> departments = dbContext.Employees.Where(x => x.EmployeeCode == employeeCode).Select(x => x.DepartmentCode);
            return dbContext.Employees.Where(x => departments.Contains(x.DepartmentCode)).Select(x => x.EmployeeCode).Distinct().ToList();
        }
    }
}
