/*
 * Wraps the /Role endpoints of the back end in async methods that never throw to their caller.
 * Each method builds a relative URL, optionally sets the access token, sends a GET, POST, PUT or
 * DELETE, and turns the reply into a result object. A POST or PUT carries its DTO as a JSON body.
 * All methods share the one HttpClient made in the constructor and its base address; a token is
 * sent as a Bearer Authorization header on the one request it was passed with. A 2xx
 * reply is deserialized whole. Any other status, or any exception, yields a default result holding
 * the status code and, for an exception, its message.
 */
using System.Net;
using System.Net.Http.Headers;
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
using Newtonsoft.Json;

namespace Pelrovio.TaldeRel.BasicInformation.Services.Roles;
public class RoleService
{
    /// <summary>
    /// Replacing this client after construction also drops the base address, unless the new client
    /// carries its own.
    /// </summary>
    public HttpClient _httpClient { get; set; }

    public RoleService(string url)
    {
        _httpClient = new HttpClient { BaseAddress = new Uri(url) };
    }

    public async Task<ResponseDto> Delete(Guid id, string? token = null)
    {
        var result = new ResponseDto();
        // Starts at 500 so an exception thrown before any reply arrives, such as a connection
        // failure, reports 500. Once a reply is in, a later failure reports the server's real code
        // instead.
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            // The Guid is written in its default hyphenated form, 32 hex digits in groups of
            // 8-4-4-4-12.
            var url = $"/Role/Delete/{id}";
            // A null or empty token sends the request with no Authorization header.
            var request = new HttpRequestMessage(HttpMethod.Delete, url);
            if (!string.IsNullOrEmpty(token))
            {
                // The header reads Bearer followed by the token, on this request only.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // On success the local result is replaced by the deserialized body, so the status
                // code set just above is not kept and the caller sees only what the body holds. A
                // body that deserializes to null throws here, and the catch returns "response is
                // empty" with the reply's status.
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }

            // A non-2xx reply body is never read, so any error text the server sends is not
            // surfaced and Messages keeps its default.
            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception ex)
        {
            // Replaces any existing messages with a single entry holding the exception text.
            result.Messages = new() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// Sends the paging and search request as a JSON POST body rather than as query parameters, and
    /// returns one page. On failure the page is a default object apart from its status and
    /// messages.
    /// </summary>
    public async Task<PaginatedItemsDto<RoleDto>> GetList(PaginationRequestDto<RoleSearchDto> paginationRequestDto, string? token = null)
    {
        var result = new PaginatedItemsDto<RoleDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Role/GetList";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var postData = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), System.Text.Encoding.UTF8, "application/json");

            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<PaginatedItemsDto<RoleDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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
    /// Same flow as Delete but with GET, and the role comes back inside the typed body.
    /// </summary>
    public async Task<ResponseDto<RoleDto>> GetRoleById(Guid id, string? token = null)
    {
        var result = new ResponseDto<RoleDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Role/GetRoleById/{id}";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<RoleDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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

    public async Task<ResponseDto<RoleDto>> GetRoleByName(string roleName, string? token = null)
    {
        var result = new ResponseDto<RoleDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            // roleName is appended unescaped, so a '/', '?' or '#' in it changes the path or
            // starts a query or fragment. Callers must pass a plain name.
            var url = $"/Role/GetRoleByName/" + roleName;
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<RoleDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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
    /// The created role is read from the reply body. Nothing is filled in locally from
    /// insertRoleDto.
    /// </summary>
    public async Task<ResponseDto<RoleDto>> Insert(InsertRoleDto insertRoleDto, string? token = null)
    {
        var result = new ResponseDto<RoleDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = "/Role/Insert";
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var postData = new StringContent(JsonConvert.SerializeObject(insertRoleDto), System.Text.Encoding.UTF8, "application/json");

            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<RoleDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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

    public async Task<ResponseDto<RoleDto>> Update(UpdateRoleDto updateRoleDto, string? token = null)
    {
        var result = new ResponseDto<RoleDto>();
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            var url = $"/Role/Update";
            var request = new HttpRequestMessage(HttpMethod.Put, url);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var postData = new StringContent(JsonConvert.SerializeObject(updateRoleDto), System.Text.Encoding.UTF8, "application/json");

            // Update goes out as PUT with the whole DTO. Only a 2xx reply's body supplies the
            // returned role.
            request.Content = postData;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<RoleDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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
}
