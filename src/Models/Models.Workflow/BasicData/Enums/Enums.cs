/*
 * Codes for language and for active or inactive status. Both start at 1, so 0 is neither.
 */
namespace Models.Workflow.BasicData.Enums
{
    public enum eLanguage
    {
        Arabic = 1,
        English = 2
    }

    public enum eStatus
    {
        Active = 1,
        Inactive = 2
    }
}
