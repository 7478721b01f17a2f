/*
 * Wraps the /Organization endpoints in async methods that always return a result rather than
 * throwing. A lookup by id and a paged, sortable list return organization data. Insert, Update and
 * Delete return a plain ResponseDto with status and messages only. The constructor's single
 * HttpClient is shared by all methods, so the base address persists between calls; a token goes
 * only with its own request. A 2xx reply is deserialized over the local result. A non-2xx reply
 * returns defaults with the status. An exception returns its message, with 500 unless a reply had
 * already arrived.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;
using Pelrovio.TaldeRel.Enumeration.Organizations;
using Newtonsoft.Json;

namespace Pelrovio.TaldeRel.BasicInformation.Services.Organizations;
public class OrganizationService
{
    /// <summary>
    /// Replacing it after construction loses the base address unless the new client sets one.
    /// </summary>
    public HttpClient _httpClient { get; set; }

    public OrganizationService(string url)
    {
        // A relative or malformed url makes the Uri constructor throw, so the service cannot be
        // built.
        _httpClient = new HttpClient { BaseAddress = new Uri(url) };
    }

    public async Task<ResponseDto<OrganizationDto>> GetItemById(Guid id, string? token = null)
    {
        var result = new ResponseDto<OrganizationDto>();
        // Kept at 500 until a reply arrives, so network or header errors report 500.
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Organization/GetItemById/{id}";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (!string.IsNullOrEmpty(token))
            {
                // Set on this request only, so a later call without a token sends none.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // Success is trusted to the body: the status set above is discarded with the old
                // result object.
                result = JsonConvert.DeserializeObject<ResponseDto<OrganizationDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    public async Task<PaginatedItemsDto<OrganizationDto>> GetList(PaginationRequestDto<OrganizationSearchDto, OrganizationSortEnum> paginationRequestDto, string? token = null)
    {
        var result = new PaginatedItemsDto<OrganizationDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Organization/GetList";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // Paging, search fields and the OrganizationSortEnum sort go together as one JSON POST
            // body.
            var postData = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");

            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // An empty page still deserializes normally. Only a body that yields null triggers
                // "response is empty".
                result = JsonConvert.DeserializeObject<PaginatedItemsDto<OrganizationDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            // The default page comes back with only this message and the status.
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    public async Task<ResponseDto> Insert(InsertOrganizationDto insertOrganizationDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = "/Organization/Insert";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // Serialized as UTF-8 JSON. The reply carries status and messages only, not the
            // created organization.
            var postData = new StringContent(JsonConvert.SerializeObject(insertOrganizationDto), Encoding.UTF8, "application/json");

            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    public async Task<ResponseDto> Update(UpdateOrganizationDto updateOrganizationDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Organization/Update";
            var request = new HttpRequestMessage(HttpMethod.Put, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var postData = new StringContent(JsonConvert.SerializeObject(updateOrganizationDto), Encoding.UTF8, "application/json");

            // Sent as PUT. Any error text in a non-2xx body is not read.
            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    public async Task<ResponseDto> Delete(Guid id, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Organization/Delete/{id}";
            var request = new HttpRequestMessage(HttpMethod.Delete, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // DELETE sends no body. Only a 2xx reply's body is deserialized.
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            // The exception text replaces any messages. The status is 500 if no reply had come
            // back.
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
}
