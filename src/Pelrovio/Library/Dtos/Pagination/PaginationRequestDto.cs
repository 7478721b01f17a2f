/*
 * What a GetList posts: the page to return, counting from 1, its size and the search filter; the
 * second form adds a sort key.
 */
namespace Pelrovio.Library.Dtos.Pagination;

public class PaginationRequestDto<TSearch>
{
    public int PageIndex { get; set; } = 1;
    public int PageSize { get; set; } = 10;
    public TSearch? Search { get; set; }
}

public class PaginationRequestDto<TSearch, TSort> : PaginationRequestDto<TSearch>
{
    public TSort? Sort { get; set; }
}
