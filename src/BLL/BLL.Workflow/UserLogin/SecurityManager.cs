using Models.Workflow.WFCommon.Dto;

namespace BLL.Workflow.UserLogin
{
    public interface ISecurityManager
    {
        EmployeeLookupDto EmpData { get; }
    }

    // The logged-in user, set up by the caller after login.
    public class SecurityManager : ISecurityManager
    {
        public EmployeeLookupDto EmpData { get; set; }
    }
}
