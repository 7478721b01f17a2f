/*
 * Wraps the /Photographer endpoints in async methods that return a result object instead of
 * throwing. Reads (GetItemById and the paged GetList) return typed photographer data. Insert,
 * Update and Delete return only an untyped ResponseDto, so no saved entity comes back from a
 * write. The single shared HttpClient keeps its base address; a token goes only with its own call.
 * Each method follows the same order: build the path, set the token if one is given, send, record
 * the status, then deserialize a 2xx body or fall back to the default result.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using Newtonsoft.Json;

namespace Pelrovio.TaldeRel.BasicInformation.Services.Photographers;

public class PhotographerService
{
    /// <summary>
    /// Shared by every method. Setting a new client replaces the base address.
    /// </summary>
    public HttpClient _httpClient { get; set; }

    public PhotographerService(string url)
    {
        // An absolute URI is required, and its path part is dropped by the rooted paths below.
        _httpClient = new HttpClient { BaseAddress = new Uri(url) };
    }

    public async Task<ResponseDto<PhotographerDto>> GetItemById(Guid id, string? token = null)
    {
        var result = new ResponseDto<PhotographerDto>();
        // 500 stands for "no reply received" when an exception happens before the send completes.
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Photographer/GetItemById/{id}";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (!string.IsNullOrEmpty(token))
            {
                // Set on this request only, so later calls without a token send none.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // The deserialized body replaces the local result entirely, including the status
                // code set above. A body that deserializes to null is turned into an exception
                // caught below.
                result = JsonConvert.DeserializeObject<ResponseDto<PhotographerDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            // The exception text becomes the only message. The status is 500 unless a reply had
            // already arrived.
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
            var url = $"/Photographer/Delete/{id}";
            var request = new HttpRequestMessage(HttpMethod.Delete, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // DELETE sends no body. Success is judged only by a 2xx status before the body is
            // read.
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

    /// <summary>
    /// Returns the untyped ResponseDto, so the caller learns only status and messages, not the
    /// stored photographer.
    /// </summary>
    public async Task<ResponseDto> Insert(InsertPhotographerDto insertPhotographerDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = "/Photographer/Insert";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // The DTO is serialized with Newtonsoft defaults and sent as UTF-8 JSON.
            var postData = new StringContent(JsonConvert.SerializeObject(insertPhotographerDto), System.Text.Encoding.UTF8, "application/json");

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

    public async Task<ResponseDto> Update(UpdatePhotographerDto updatePhotographerDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Photographer/Update";
            var request = new HttpRequestMessage(HttpMethod.Put, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var postData = new StringContent(JsonConvert.SerializeObject(updatePhotographerDto), System.Text.Encoding.UTF8, "application/json");

            // PUT with the full DTO. On a non-2xx reply the body is ignored and only the status is
            // returned.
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

    /// <summary>
    /// The request type also carries a PhotographerSortEnum, so sort order travels in the same JSON
    /// POST body as the search fields and paging.
    /// </summary>
    public async Task<PaginatedItemsDto<PhotographerDto>> GetList(PaginationRequestDto<PhotographerSearchDto, PhotographerSortEnum> paginationRequestDto, string? token = null)
    {
        var result = new PaginatedItemsDto<PhotographerDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Photographer/GetList";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var postData = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");

            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // A 2xx page is taken whole from the body. A null result becomes "response is
                // empty" with the reply's status.
                result = JsonConvert.DeserializeObject<PaginatedItemsDto<PhotographerDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            // On failure the returned page is a default PaginatedItemsDto carrying only the status
            // and this message.
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
}
