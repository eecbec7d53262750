// Stand-in for SST.ExtensionMethods, the maker's library (no registry serves it): paging of a query's rows.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SST.ExtensionMethods { }

namespace SST.ExtensionMethods.Paging
{
    public class PageInfo
    {
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 10;

        // The query ordered as given, cut to this page's rows.
        public string GeneratePaginationQuery(string query, string orderBy) => $"{query} ORDER BY {orderBy} LIMIT {PageSize} OFFSET {(PageIndex - 1) * PageSize}";
    }

    public class PagingResult<T>
    {
        public List<T> Result { get; set; }
        public int Count { get; set; }
    }

    public static class PagingExtensions
    {
        public static async Task<PagingResult<T>> GetPagingResultAsync<T>(this Task<IEnumerable<T>> query)
        {
            List<T> result = (await query).ToList();
            return new PagingResult<T> { Result = result, Count = result.Count };
        }
    }
}
