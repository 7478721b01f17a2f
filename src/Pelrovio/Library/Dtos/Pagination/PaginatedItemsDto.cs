/*
 * One page of a list: its items in Data, the page asked for and its size, and Count, how many
 * items matched in all.
 */
using Pelrovio.Library.Dtos.Response;

namespace Pelrovio.Library.Dtos.Pagination;

public class PaginatedItemsDto<T> : ResponseDto<IEnumerable<T>>
{
    public int PageIndex { get; set; }
    public int PageSize { get; set; }
    public int Count { get; set; }
}
