/*
 * Defines contact operations: a paged, filtered and sorted list, a lookup by id, insert and
 * update. Each takes an optional token that defaults to null.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.Enumeration.Contacts;

namespace Pelrovio.TaldeRel.BasicInformation.Services.Contacts;

public interface IContactService
{
    /// <summary>
    /// Sorting keys come from ContactSortEnum and filters from ContactSearchDto.
    /// </summary>
    Task<PaginatedItemsDto<ContactDto>> GetList
        (
            PaginationRequestDto<ContactSearchDto,ContactSortEnum> paginationRequestDto,
            string? token = null
        );

    Task<ResponseDto<ContactDto>> GetItemById(Guid id, string? token = null);

    Task<ResponseDto> Insert(InsertContactDto insertContactDto, string? token = null);

    Task<ResponseDto> Update(UpdateContactDto updateContactDto, string? token = null);
}
