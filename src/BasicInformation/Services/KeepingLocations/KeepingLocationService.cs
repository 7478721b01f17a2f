/*
 * Wraps the remote service's KeepingLocation endpoints in five async calls. Insert and GetList send
 * the argument as a JSON body over POST, Update sends it over PUT, and GetItem and Delete put the
 * Guid in the path. Every call runs the same steps: set a Bearer Authorization header on the
 * request when a token is given, send the request, then on a 2xx status deserialize the body into
 * the result, or otherwise return a result carrying only the status code. Exceptions never escape;
 * their message goes into Messages. All calls share one HttpClient, but a token goes only with the
 * call that passes it.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace Pelrovio.TaldeRel.BasicInformation.Services.KeepingLocations;
public class KeepingLocationService
{
    /// <summary>
    /// Every method reuses this client, and relative request paths resolve against its BaseAddress.
    /// A header set on its DefaultRequestHeaders applies to every later request made through it.
    /// </summary>
    public HttpClient _httpClient { get; set; }
    /// <summary>
    /// The url must be absolute, or the Uri constructor throws.
    /// </summary>
    public KeepingLocationService(string url)
    {
        _httpClient = new HttpClient
        {
            BaseAddress = new Uri(url),
        };
    }

    public async Task<ResponseDto> Insert(InsertKeepingLocationDto insertKeepingLocationDto, string? token = null)
    {
        ResponseDto result = new();
        // Stays InternalServerError only when the exception comes before any response arrives,
        // such as a connection failure.
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = "/KeepingLocation/Insert";
            var request = new HttpRequestMessage(HttpMethod.Post, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                // The header reads Bearer followed by the token, on this request only. A null or
                // empty token skips this step, so the request has no Authorization header.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            // Serialized with Newtonsoft defaults and sent as UTF-8 with the application/json
            // media type.
            StringContent content = new StringContent(JsonConvert.SerializeObject(insertKeepingLocationDto), Encoding.UTF8, "application/json");
            request.Content = content;
            var response = await _httpClient.SendAsync(request);
            // Recorded before the body is read, so a failure while deserializing still reports the
            // real status in the catch block.
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // On success the whole result is replaced by the body, so HttpStatusCode and
                // Messages are whatever the server wrote, and the value set just above is
                // discarded. A body that deserializes to null throws here and lands in the catch
                // with the real status.
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }
            else
            {
                // The body is not read on a non-2xx status, so the caller sees only the status
                // code.
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
        }
        catch (Exception ex)
        {
            // Replaces Messages with one entry holding the exception text, paired with the
            // response status if one arrived.
            result.Messages = new List<string> { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// Same steps as Insert, but the DTO is sent with PUT to /KeepingLocation/Update.
    /// </summary>
    public async Task<ResponseDto> Update(UpdateKeepingLocationDto updateKeepingLocationDto, string? token = null)
    {
        ResponseDto result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = "/KeepingLocation/Update";
            var request = new HttpRequestMessage(HttpMethod.Put, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            StringContent content = new StringContent(JsonConvert.SerializeObject(updateKeepingLocationDto), Encoding.UTF8, "application/json");
            request.Content = content;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }
            else
            {
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
        }
        catch (Exception ex)
        {
            result.Messages = new List<string> { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// Fetches one record with GET, using the Guid in its default hyphenated form as the last path
    /// segment. On a non-2xx status only the status code is set on the returned object.
    /// </summary>
    public async Task<ResponseDto<KeepingLocationDto>> GetItem(Guid id, string? token = null)
    {
        ResponseDto<KeepingLocationDto> result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = $"/KeepingLocation/GetItem/{id}";
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<KeepingLocationDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }
            else
            {
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
        }
        catch (Exception ex)
        {
            result.Messages = new List<string> { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// Sends an HTTP DELETE with no body and the id in the path; the reply is handled as in Insert.
    /// </summary>
    public async Task<ResponseDto> Delete(Guid id, string? token = null)
    {
        ResponseDto result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = $"/KeepingLocation/Delete/{id}";
            var request = new HttpRequestMessage(HttpMethod.Delete, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }
            else
            {
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
        }
        catch (Exception ex)
        {
            result.Messages = new List<string> { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// Posts the page request together with its search filter as a JSON body instead of a query
    /// string. PaginatedItemsDto also carries HttpStatusCode and Messages, so failures are reported
    /// the same way as in the single-item calls.
    /// </summary>
    public async Task<PaginatedItemsDto<KeepingLocationDto>> GetList(PaginationRequestDto<KeepingLocationSearchDto> paginationRequestDto, string? token = null)
    {
        var result = new PaginatedItemsDto<KeepingLocationDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = "/KeepingLocation/GetList";
            var request = new HttpRequestMessage(HttpMethod.Post, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            StringContent content = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");
            request.Content = content;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // A successful reply replaces the empty page created at the start, including its
                // status and messages.
                result = JsonConvert.DeserializeObject<PaginatedItemsDto<KeepingLocationDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                return result;
            }
            else
            {
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
        }
        catch (Exception ex)
        {
            result.Messages = new List<string> { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
}
