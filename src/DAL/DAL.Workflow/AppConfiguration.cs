using Models.Workflow.BasicData.Enums;

namespace DAL.Workflow
{
    // The application's settings, set by the program at start.
    public static class AppConfiguration
    {
        public static eLanguage CurrentLanguage { get; set; } = eLanguage.Arabic;
        public static string WFSchemaName { get; set; } = "dbo";
    }
}
