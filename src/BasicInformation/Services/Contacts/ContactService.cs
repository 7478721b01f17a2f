/*
 * Client for the remote Contact endpoints: fetch by id, paged list with a sort option, insert,
 * update and delete. Each method builds a relative path, optionally sets a Bearer Authorization
 * header on that one request, sends it, and turns the reply into the DTO it returns
 * instead of throwing. On a 2xx status the returned object is exactly what the server's JSON body
 * held. On any other status it carries only the HTTP status. On an exception it carries the
 * exception text and the status seen so far, or InternalServerError if no response arrived.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.Enumeration.Contacts;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace Pelrovio.TaldeRel.BasicInformation.Services.Contacts;
public class ContactService : IContactService
{
    /// <summary>
    /// Settable from outside; later calls then use that client's BaseAddress and default headers.
    /// </summary>
    public HttpClient _httpClient { get; set; }
    /// <summary>
    /// Every request path starts with a slash, so it replaces any path in url: a base ending in
    /// /api/ still sends to /Contact/GetList at the host root.
    /// </summary>
    public ContactService(string url)
    {
        _httpClient = new HttpClient
        {
            BaseAddress = new Uri(url),
        };
    }

    /// <summary>
    /// Uses GET with the id in the path; no body is sent.
    /// </summary>
    public async Task<ResponseDto<ContactDto>> GetItemById(Guid id, string? token = null)
    {
        ResponseDto<ContactDto> result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = $"/Contact/GetItemById/{id}";
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                // Only set when a token is given, and only on this request.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            // Set early so the failure branch and the catch block report the real status; on
            // success the deserialized body overwrites it.
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                // Throws when the body deserializes to null, for example the JSON literal null;
                // the catch then returns the real status with the message response is empty.
                result = JsonConvert.DeserializeObject<ResponseDto<ContactDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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
    /// The request carries both the ContactSearchDto filter and a ContactSortEnum choice, and all
    /// of it goes as one JSON body over POST.
    /// </summary>
    public async Task<PaginatedItemsDto<ContactDto>> GetList(PaginationRequestDto<ContactSearchDto, ContactSortEnum> paginationRequestDto, string? token = null)
    {
        var result = new PaginatedItemsDto<ContactDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = "/Contact/GetList";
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
                // The page, its items and the status all come from the body; nothing from the
                // empty page created at the start survives.
                result = JsonConvert.DeserializeObject<PaginatedItemsDto<ContactDto>>(await response.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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
    /// Posts the new contact as JSON; on success the server's ResponseDto comes back unchanged.
    /// </summary>
    public async Task<ResponseDto> Insert(InsertContactDto insertContactDto, string? token = null)
    {
        ResponseDto result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = "/Contact/Insert";
            var request = new HttpRequestMessage(HttpMethod.Post, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            StringContent content = new StringContent(JsonConvert.SerializeObject(insertContactDto), Encoding.UTF8, "application/json");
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
    /// Same steps as Insert, but sent with PUT to /Contact/Update.
    /// </summary>
    public async Task<ResponseDto> Update(UpdateContactDto updateContactDto, string? token = null)
    {
        ResponseDto result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = "/Contact/Update";
            var request = new HttpRequestMessage(HttpMethod.Put, requestUri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            StringContent content = new StringContent(JsonConvert.SerializeObject(updateContactDto), Encoding.UTF8, "application/json");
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
    /// Sends an HTTP DELETE with no body and the id in the path.
    /// </summary>
    public async Task<ResponseDto> Delete(Guid id, string? token = null)
    {
        ResponseDto result = new();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            string requestUri = $"/Contact/Delete/{id}";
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
            // Any earlier Messages are replaced, not appended to, so the caller sees only the
            // exception text.
            result.Messages = new List<string> { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
}
