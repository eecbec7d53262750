namespace DAL.Workflow.Entities.Dtos
{
    /// <summary>
    /// Pairs a page of Records with a TotalCount. The paged employee lookups return it.
    /// </summary>
    public class PaginationResult<T>
    {
        public T Records { get; set; }
        public int TotalCount { get; set; }
    }
}
