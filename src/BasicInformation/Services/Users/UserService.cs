/*
 * Wraps the user endpoints of a web API in one method per call. Each method optionally sets a
 * Bearer Authorization header from the token on its own request. It then sends a GET, POST, PUT or
 * DELETE to a fixed path and turns the reply into a response DTO. All methods share one pattern: a
 * local default DTO carries the HTTP status when the reply is not a success, the server's JSON body
 * replaces it on success, and any thrown exception is caught into Messages. Callers therefore get a
 * DTO back rather than an exception. The HttpClient and its default headers are shared by every
 * call on an instance; a token goes only with the call that passes it.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
using Pelrovio.TaldeRel.Enumeration.Users;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Pelrovio.TaldeRel.BasicInformation.Services.Users;
/// <summary>
/// Each instance owns one HttpClient bound to one server address. No method needs another to have
/// run first.
/// </summary>
public class UserService
{
    #region Properties
    /// <summary>
    /// Public and settable, so callers can replace the client or add headers of their own. Every
    /// method reads it at call time, and anything placed in its DefaultRequestHeaders is sent on
    /// all later requests.
    /// </summary>
    public HttpClient _httpClient { get; set; }
    #endregion
    #region Constructors
    public UserService(string url)
    {
        // new Uri throws for a null or relative url, so a bad address fails here rather than on
        // the first request. Every request path below begins with '/', so it resolves from the
        // host root. With a base address of host/api, GetList goes to host/User/GetList and the
        // api segment is dropped.
        this._httpClient = new HttpClient()
        {
            BaseAddress = new Uri(url)
        };
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Posts the search filters, sort and paging request as JSON and returns one page of users. On
    /// failure it returns an empty page whose status code and messages say what went wrong.
    /// </summary>
    public async Task<PaginatedItemsDto<UserDto>> GetList(PaginationRequestDto<UserSearchDto, UserSortEnum> paginationRequestDto, string? token = null)
    {
        // Status and messages are later written to this object. It is what the caller gets
        // whenever the call does not end with a deserialized body.
        var result = new PaginatedItemsDto<UserDto>();
        // Stays InternalServerError if the send itself throws, for example when no server is
        // reachable or the request times out, so the caller still sees a failure status. Once a
        // response arrives, it takes the real code.
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/GetList";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                // The header reads Bearer followed by the token, on this request only; with no
                // token the request has no Authorization header.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // Newtonsoft uses its default settings here, so properties go out under their declared
            // names unless attributes on the DTO say otherwise.
            var json = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            // Recorded before the body is read, so a later failure in reading or parsing still
            // reports the status the server actually sent.
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            // IsSuccessStatusCode is true only for codes 200 through 299. Any other code, such as
            // 304 or 401, takes the else branch.
            if (response.IsSuccessStatusCode)
            {
                // The whole body is buffered as one string before parsing, so a large page is held
                // fully in memory.
                var apiResult = await response.Content.ReadAsStringAsync();
                // On success the server's object replaces the local one entirely, so its
                // HttpStatusCode is whatever the JSON carries, not the value set above. A body of
                // null deserializes to null and throws here. The catch then returns the local
                // object with, for example, status 200 and the message 'response is empty'.
                // Malformed JSON takes the same path, carrying the parser's message.
                result = JsonConvert.DeserializeObject<PaginatedItemsDto<UserDto>>(apiResult) ?? throw new Exception("response is empty");
                return result;
            }
            else
            {
                result.HttpStatusCode = response.StatusCode;
                // A code such as 401 or 404 returns the empty page with that code and no messages.
                // The error body is never read.
                return result;
            }
        }
        catch (Exception ex)
        {
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            // Every exception ends here, including the 'response is empty' one, so network and
            // parsing failures come back as a result rather than being thrown to the caller.
            return result;
        }

    }
    /// <summary>
    /// Fetches one user with a GET. The id is placed in the path in Guid's default hyphenated
    /// 36-character form.
    /// </summary>
    public async Task<ResponseDto<UserDto>> GetUserById(Guid id, string? token = null)
    {
        var result = new ResponseDto<UserDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = $"/User/GetUserById/{id}";

            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                // The server's DTO is returned as-is. A 404 comes back through the else branch as
                // the default DTO carrying only that status code.
                result = JsonConvert.DeserializeObject<ResponseDto<UserDto>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    public async Task<ResponseDto<UserDto>> GetUserByUserName(string userName, string? token = null)
    {
        var result = new ResponseDto<UserDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            // The user name is appended without URL escaping, so '/', '?' or '#' in it change the
            // path or start a query instead of being sent as part of the name. For example, a name
            // of a/b requests /User/GetUserByUserName/a/b.
            var uri = "/User/GetUserByUserName/" + userName;

            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto<UserDto>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    /// <summary>
    /// Posts the new user as JSON and, on success, returns the user DTO from the server's body.
    /// </summary>
    public async Task<ResponseDto<UserDto>> Insert(InsertUserDto insertUserDto, string? token = null)
    {
        var result = new ResponseDto<UserDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/Insert";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var json = new StringContent(JsonConvert.SerializeObject(insertUserDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                // The returned DTO is the server's own object; insertUserDto is neither changed
                // nor merged into it.
                result = JsonConvert.DeserializeObject<ResponseDto<UserDto>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    /// <summary>
    /// Posts the credentials and hands back whatever the server answers. A non-success code gives
    /// the default DTO with only that code, and a success code gives the server's DTO. The token is
    /// optional, so a login can run without one.
    /// </summary>
    public async Task<ResponseDto<UserDto>> ValidateUser(ValidateUserDto loginDto, string? token = null)
    {
        var result = new ResponseDto<UserDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/ValidateUser";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var json = new StringContent(JsonConvert.SerializeObject(loginDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto<UserDto>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    public async Task<ResponseDto<UserDto>> Update(UpdateUserDto updateUserDto, string? token = null)
    {
        var result = new ResponseDto<UserDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/Update";

            var request = new HttpRequestMessage(HttpMethod.Put, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var json = new StringContent(JsonConvert.SerializeObject(updateUserDto), Encoding.UTF8, "application/json");
            // Sends the changes with PUT; apart from the verb, the flow matches Insert.
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto<UserDto>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    /// <summary>
    /// Sends an HTTP DELETE to a path carrying the id and returns the non-generic ResponseDto. The
    /// outcome is read from its status and messages.
    /// </summary>
    public async Task<ResponseDto> Disable(Guid id, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = $"/User/Disable/{id}";

            var request = new HttpRequestMessage(HttpMethod.Delete, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    /// <summary>
    /// Loads the role list for the current user with a GET.
    /// </summary>
    public async Task<ResponseDto<List<RoleDto>>> GetCurrentUserRoles(string? token = null)
    {
        var result = new ResponseDto<List<RoleDto>>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/GetCurrentUserRoles";

            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // The request carries no user id and no body. The only thing identifying the user is
            // the Authorization header made from the token passed here.
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto<List<RoleDto>>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }

    }
    /// <summary>
    /// The whole InsertUserDto is posted as the body. The reply is the non-generic ResponseDto, so
    /// the result of the check is read from its status and messages.
    /// </summary>
    public async Task<ResponseDto> ValidatePassword(InsertUserDto insertUserDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/ValidatePassword";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var json = new StringContent(JsonConvert.SerializeObject(insertUserDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    public async Task<ResponseDto> ResetPasswordRequest(Guid id, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = $"/User/ResetPasswordRequest/{id}";

            var request = new HttpRequestMessage(HttpMethod.Delete, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // Sends DELETE with the id in the path and no body, the same shape of request as
            // Disable and Enable.
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    public async Task<ResponseDto> Enable(Guid id, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = $"/User/Enable/{id}";

            var request = new HttpRequestMessage(HttpMethod.Delete, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            // Uses DELETE, the same verb as Disable. Only the Enable or Disable segment of the
            // path distinguishes the two requests.
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    public async Task<ResponseDto> ResetPassword(ResetPasswordDto resetPasswordDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/ResetPassword";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            // Posts the reset data as JSON; the flow matches ValidatePassword.
            var json = new StringContent(JsonConvert.SerializeObject(resetPasswordDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                result = JsonConvert.DeserializeObject<ResponseDto>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    /// <summary>
    /// The token parameter only sets the Authorization header and has nothing to do with the token
    /// this call generates.
    /// </summary>
    public async Task<ResponseDto<string>> GenerateChangePasswordToken(ValidateUserDto validateUserDto, string? token = null)
    {
        var result = new ResponseDto<string>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/User/GenerateChangePasswordToken";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var json = new StringContent(JsonConvert.SerializeObject(validateUserDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                // The generated token arrives as the string payload of the server's
                // ResponseDto<string>. On any failure the default DTO comes back instead, so
                // callers should check HttpStatusCode before using the payload.
                result = JsonConvert.DeserializeObject<ResponseDto<string>>(apiResult) ?? throw new Exception("response is empty");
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
            result.Messages = new List<string>() { ex.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
    #endregion

}
