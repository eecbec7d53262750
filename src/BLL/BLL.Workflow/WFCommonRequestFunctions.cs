using BLL.Workflow.UserLogin;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Models.Workflow.BasicData.Enums;
using SST.ExtensionMethods.Paging;

namespace BLL.Workflow
{
    // What the request services share: the workflow database, the language and the logged-in user.
    public class WFCommonRequestFunctions
    {
        protected WorkflowContext dbContext = new WorkflowContext();

        protected ISecurityManager ISecurityManager { get; set; }

        protected bool isArabicLanguage => AppConfiguration.CurrentLanguage == eLanguage.Arabic;

        // The page asked for, or the first page.
        protected PageInfo NewPager(PageInfo pageInfo)
        {
            return pageInfo ?? new PageInfo();
        }
    }
}
