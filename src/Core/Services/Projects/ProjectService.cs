/*
 * Wraps the remote /Project endpoints as async methods that each send one HTTP request and return a
 * DTO instead of throwing. Each method first sets a Bearer Authorization header on its request when
 * it gets a token. It then sends its argument as JSON or its id in the path. A 2xx reply returns
 * the server's deserialized body, and any other status returns a locally built result holding only
 * the status code. Any exception, whether from the network, a timeout or JSON parsing, becomes a
 * result whose Messages holds the exception text.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Application.Dtos._Shared;
using Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace Pelrovio.TaldeRel.Core.Services.Projects
{
    public class ProjectService
    {
        /// <summary>
        /// Public and settable, so a caller may swap the client. A replacement needs its own
        /// absolute BaseAddress, since every method passes only a path such as /Project/Insert.
        /// </summary>
        public HttpClient _httpClient { get; set; }

        public ProjectService(string url)
        {
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(url)
            };
        }


        /// <summary>
        /// Posts a new project. On a 2xx reply the caller gets the server's own ResponseDto. On any
        /// other status it gets a fresh object whose HttpStatusCode is the reply's code and whose
        /// messages stay as constructed.
        /// </summary>
        public async Task<ResponseDto> Insert(InsertProjectDto insertProjectDto, string token = null)
        {
            var result = new ResponseDto();
            // Keeps this value only if an exception happens before a response arrives, so a DNS
            // failure or timeout is reported as 500 along with the exception message.
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/Insert";

                // Sets the header on this request only, so calls on one instance never share a
                // token, and a null or empty token sends none. The header reads Bearer followed by
                // the token.
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                // Serialized with Newtonsoft's default settings, so property names go out as
                // declared and null properties are included.
                request.Content = new StringContent(JsonConvert.SerializeObject(insertProjectDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                // Recorded before the body is read, so that if deserialization then throws, the
                // catch block reports the real reply code rather than 500.
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    // The server's body replaces the local result entirely, so the caller sees
                    // whatever HttpStatusCode the body carries, not the one set above. A body of
                    // null or an empty string deserializes to null and throws here. The catch then
                    // returns the local result with the actual 2xx code and the message "response
                    // is empty". Malformed JSON also ends in the catch, carrying the parser's
                    // message.
                    result = JsonConvert.DeserializeObject<ResponseDto>(responseJson)
                             ?? throw new Exception("response is empty");

                    return result;
                }
                // The body of a non-success reply is never read, so the caller sees only the code,
                // for example 404 with no messages added.
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                // Replaces the whole Messages list with one entry, the exception's text.
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Uses POST so the paging settings and the ProjectSearchDto filter can travel in the JSON
        /// body. Success, failure and exception results follow the same rules as Insert.
        /// </summary>
        public async Task<PaginatedItemsDto<ProjectDto>> GetList(
            PaginationRequestDto<ProjectSearchDto> paginationRequestDto, string token = null)
        {
            var result = new PaginatedItemsDto<ProjectDto>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/GetList";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<PaginatedItemsDto<ProjectDto>>(responseJson)
                            ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Fetches one project by id. On a non-2xx reply the object is newly built and holds no
        /// server data, so callers must check HttpStatusCode before reading the project.
        /// </summary>
        public async Task<ResponseDto<ProjectDto>> GetItem(Guid id, string token = null)
        {
            var result = new ResponseDto<ProjectDto>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/GetItem/{id}";

                var request = new HttpRequestMessage(HttpMethod.Get, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                // GET sends no body. The id goes into the path in Guid's default hyphenated form,
                // for example /Project/GetItem/6b1d2e4a-93c0-4f57-8a21-d0e4c3b7f915.
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto<ProjectDto>>(responseJson)
                             ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Sends the whole UpdateProjectDto with PUT. This method checks no fields and leaves that
        /// to the server.
        /// </summary>
        public async Task<ResponseDto> Update(UpdateProjectDto updateProjectDto, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/Update";

                var request = new HttpRequestMessage(HttpMethod.Put, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(updateProjectDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto>(responseJson)
                        ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Deletes by id with an HTTP DELETE that has no body. A 2xx reply is parsed just like
        /// Insert's.
        /// </summary>
        public async Task<ResponseDto> Delete(Guid id, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/Delete/{id}";

                var request = new HttpRequestMessage(HttpMethod.Delete, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto>(responseJson)
                        ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Hands a project on by sending the ProjectReferralDto with PUT. Results follow the same
        /// rules as Update.
        /// </summary>
        public async Task<ResponseDto> Refer(ProjectReferralDto projectReferralDto, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/Refer";

                var request = new HttpRequestMessage(HttpMethod.Put, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(projectReferralDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto>(responseJson)
                        ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Changes a project's status with PUT, and the server alone decides whether the change is
        /// allowed. If it answers with a non-2xx code, its body is not read.
        /// </summary>
        public async Task<ResponseDto> ChangeStatus(ChangeStatusDto changeStatusDto, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/ChangeStatus";

                var request = new HttpRequestMessage(HttpMethod.Put, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(changeStatusDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto>(responseJson)
                        ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Posts ProjectFlowRequestDto and reads back a list of workflow entries. After any failure
        /// the returned object is newly built, so its list holds whatever a fresh
        /// ResponseDto&lt;List&lt;ProjectFlowDto&gt;&gt; holds.
        /// </summary>
        public async Task<ResponseDto<List<ProjectFlowDto>>> GetWorkFlow(ProjectFlowRequestDto projectFlowRequestDto,
            string token = null)
        {
            var result = new ResponseDto<List<ProjectFlowDto>>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Project/GetWorkFlow";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(projectFlowRequestDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto<List<ProjectFlowDto>>>(responseJson)
                             ?? throw new Exception("response is empty");

                    return result;
                }
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }
    }
}
