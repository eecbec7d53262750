/*
 * Supplies the service's dependencies: a basic-data context, the hosting environment and the
 * logged-in user from the constructor. securityUserEmployee reruns SecurityUserEmployee on every
 * read, which opens a new WorkflowContext and lists the employees of that user's department.
 */
using System.Collections.Generic;
using System.Linq;
using BLL.Workflow.Helper;
using BLL.Workflow.UserLogin;
using DAL.RALLATOR.Models;
using Microsoft.AspNetCore.Hosting;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService
    {
        private readonly BasicDataContext dbBasicData = new BasicDataContext();
        private readonly IWebHostEnvironment hostingEnvironment;

        public WfCommonAppService(IWebHostEnvironment hostingEnvironment, ISecurityManager securityManager)
        {
            this.hostingEnvironment = hostingEnvironment;
            ISecurityManager = securityManager;
        }

        private List<int> securityUserEmployee => ISecurityManager.EmpData.EmployeeCode.SecurityUserEmployee(ISecurityManager).ToList();
    }
}
