/*
 * Calls the remote /Collection endpoints to read, list, create, update and delete photo
 * collections, read their workflow, and ask two yes/no questions: whether a given photographer or a
 * given owner has any collection. Every method builds a default result, optionally sets a Bearer
 * Authorization header on its request, and sends that one request. It returns the server's parsed
 * body only for a 2xx status, and otherwise a result carrying the status code and, after an
 * exception, the exception message. Nothing is thrown to the caller once the request step is
 * reached.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Application.Dtos._Shared;
using Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace Pelrovio.TaldeRel.Core.Services.Collections
{
    public class CollectionService
    {
        /// <summary>
        /// Separate from the client of ProjectService, so a token set through one service never
        /// reaches the other's requests.
        /// </summary>
        public HttpClient _httpClient { get; set; }

        /// <summary>
        /// The base address is fixed here. A url that new Uri cannot parse as absolute throws
        /// straight to whoever constructs the service.
        /// </summary>
        public CollectionService(string url)
        {
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(url)
            };
        }


        /// <summary>
        /// Reads one collection by id. Callers should test HttpStatusCode first, because on a
        /// failed call the returned object comes from the local constructor, not from the server.
        /// </summary>
        public async Task<ResponseDto<CollectionDto>> GetItem(Guid id, string token = null)
        {
            var result = new ResponseDto<CollectionDto>();
            // Acts as the fallback code: if HttpClient throws before any reply, for instance when
            // its timeout fires and it raises TaskCanceledException, the caller sees 500.
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/GetItem/{id}";

                // An empty token skips the header, so the request goes out with no Authorization
                // header.
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                // The Guid is interpolated with its default hyphenated text form, so the path
                // always has 36 characters after the final slash.
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    // Only a 2xx body is parsed, and it becomes the whole result, status field
                    // included. A literal null or empty body turns into the "response is empty"
                    // exception, which the catch below reports with the 2xx code already stored.
                    result = JsonConvert.DeserializeObject<ResponseDto<CollectionDto>>(responseJson)
                             ?? throw new Exception("response is empty");

                    return result;
                }

                // Any error body the server sent is discarded; only the code survives.
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception ex)
            {
                // Catching Exception also covers cancellation and JSON errors, so the caller must
                // inspect Messages to tell these cases apart.
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Sends DELETE for the id in the path and returns the server's confirmation body on
        /// success.
        /// </summary>
        public async Task<ResponseDto> Delete(Guid id, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/Delete/{id}";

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
        /// Posts the CollectionSearchDto criteria wrapped in the pagination request.
        /// PaginatedItemsDto also carries HttpStatusCode and Messages, so failures are reported the
        /// same way as with single items.
        /// </summary>
        public async Task<PaginatedItemsDto<CollectionDto>> GetList(
            PaginationRequestDto<CollectionSearchDto> paginationRequestDto, string token = null)
        {
            var result = new PaginatedItemsDto<CollectionDto>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/GetList";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                // The whole pagination object is serialized, so paging values and search fields
                // reach the server exactly as the caller filled them.
                request.Content = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<PaginatedItemsDto<CollectionDto>>(responseJson)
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
        /// Creates a collection by POSTing InsertCollectionDto. No local validation runs here.
        /// </summary>
        public async Task<ResponseDto> Insert(InsertCollectionDto insertCollectionDto, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/Insert";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(insertCollectionDto), Encoding.UTF8, "application/json");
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
        /// Updates with PUT, sending the full UpdateCollectionDto body rather than only the changed
        /// fields.
        /// </summary>
        public async Task<ResponseDto> Update(UpdateCollectionDto updateCollectionDto, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/Update";

                var request = new HttpRequestMessage(HttpMethod.Put, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(updateCollectionDto), Encoding.UTF8, "application/json");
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
        /// Uses POST because the workflow query travels as a WorkFlowRequestDto body. The reply is
        /// read as a list inside ResponseDto.
        /// </summary>
        public async Task<ResponseDto<List<WorkFlowDto>>> GetWorkFlow(WorkFlowRequestDto workFlowRequestDto,
            string token = null)
        {
            var result = new ResponseDto<List<WorkFlowDto>>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/GetWorkFlow";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                request.Content = new StringContent(JsonConvert.SerializeObject(workFlowRequestDto), Encoding.UTF8, "application/json");
                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto<List<WorkFlowDto>>>(responseJson)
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
        /// Asks whether the photographer id has any collection. A failed call returns the locally
        /// built object rather than a server answer, so a real "no" can be told apart from a
        /// failure only through HttpStatusCode and Messages.
        /// </summary>
        public async Task<ResponseDto<bool>> PhotographerHasCollection(Guid photographerId, string token = null)
        {
            var result = new ResponseDto<bool>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/PhotographerHasCollection/{photographerId}";

                var request = new HttpRequestMessage(HttpMethod.Get, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto<bool>>(responseJson)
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
        /// Works like PhotographerHasCollection but puts the owner id in the path. The same rule
        /// holds: check the status before trusting the boolean answer.
        /// </summary>
        public async Task<ResponseDto<bool>> OwnerHasCollection(Guid ownerId, string token = null)
        {
            var result = new ResponseDto<bool>();
            var statusCode = HttpStatusCode.InternalServerError;

            try
            {
                var url = $"/Collection/OwnerHasCollection/{ownerId}";

                var request = new HttpRequestMessage(HttpMethod.Get, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

                var response = await _httpClient.SendAsync(request);
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseJson = await response.Content.ReadAsStringAsync();

                    result = JsonConvert.DeserializeObject<ResponseDto<bool>>(responseJson)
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
