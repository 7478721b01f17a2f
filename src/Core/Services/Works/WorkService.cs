/*
 * Client for the remote work endpoints: each method builds a relative path under /Work, optionally
 * sets a Bearer authorization header on the request, sends a JSON body or none, and maps the reply
 * onto a result object. All five methods share one HttpClient and follow the same pattern. The
 * status starts as InternalServerError and is replaced by the real HTTP status once a reply
 * arrives. A success body is deserialized into the returned object, and any exception becomes a
 * result whose Messages holds only the exception message, so no method throws to its caller.
 */
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Core.Application.Dtos.Works;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace Pelrovio.TaldeRel.Core.Services.Works
{
    public class WorkService
    {
        /// <summary>
        /// One client per service instance, created in the constructor and reused by every call;
        /// headers set on it persist across calls.
        /// </summary>
        public HttpClient _httpClient { get; set; }
        public WorkService(string url)
        {
            // Request paths begin with a slash, so they resolve from the host root: a base whose
            // path is /api/ would still send Insert to /Work/Insert on that host.
            _httpClient = new HttpClient { BaseAddress = new Uri(url) };
        }

        /// <summary>
        /// درج اثر
        /// </summary>
        /// <param name="insertWorkDto">مدل درج جهت درج اثر</param>
        /// <param name="token">توکن جهت احراز هویت</param>
        /// <returns>نتیجه پردازش عملیات درج</returns>
        public async Task<ResponseDto> Insert(InsertWorkDto insertWorkDto, string? token = null)
        {
            ResponseDto result = new ResponseDto();
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
            try
            {
                var url = $"/Work/Insert";
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                {
                    // The header reads Bearer followed by the token and goes with this request
                    // only, so later or concurrent calls never send another call's token.
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                var body = new StringContent(JsonConvert.SerializeObject(insertWorkDto), Encoding.UTF8, "application/json");
                request.Content = body;
                var responseResult = await _httpClient.SendAsync(request);
                statusCode = responseResult.StatusCode;
                // On success this object is replaced wholesale by the deserialized reply below, so
                // the returned HttpStatusCode is whatever the JSON carried, not this assignment.
                result.HttpStatusCode = statusCode;
                if (responseResult.IsSuccessStatusCode)
                {
                    // A body of null deserializes to null and throws, so the caller receives
                    // "response is empty" in Messages together with the real success status.
                    result = JsonConvert.DeserializeObject<ResponseDto>(await responseResult.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                    return result;
                }
                // A non-success reply is not read; the result carries only the status and no
                // server messages.
                result.HttpStatusCode = responseResult.StatusCode;
                return result;

            }
            catch (Exception ex)
            {
                // Replaces any messages with the exception text; statusCode holds 500 when the
                // send itself failed, or the reply's status when deserialization failed.
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// دریافت لیست صفحات آثار
        /// </summary>
        /// <param name="paginationRequestDto">مدل جستجو برای دریافت لیست</param>
        /// <param name="token">توکن جهت احراز هویت</param>
        /// <returns>نتیجه پردازش عملیات دریافت لیست</returns>
        public async Task<PaginatedItemsDto<WorkDto>> GetList(PaginationRequestDto<WorkSearchDto> paginationRequestDto, string? token = null)
        {
            PaginatedItemsDto<WorkDto> result = new PaginatedItemsDto<WorkDto>();
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
            try
            {
                var url = $"/Work/GetList";
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                // The paging request with its WorkSearchDto filter is sent as a JSON POST body,
                // not as query parameters.
                var body = new StringContent(JsonConvert.SerializeObject(paginationRequestDto), Encoding.UTF8, "application/json");
                request.Content = body;
                var responseResult = await _httpClient.SendAsync(request);
                statusCode = responseResult.StatusCode;
                result.HttpStatusCode = statusCode;

                if (responseResult.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<PaginatedItemsDto<WorkDto>>(await responseResult.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                    return result;
                }
                else
                {
                    result.HttpStatusCode = responseResult.StatusCode;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // PaginatedItemsDto exposes its own Messages and HttpStatusCode, so failures are
                // reported the same way as in the other methods.
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// دریافت اطلاعات اثر
        /// </summary>
        /// <param name="id">شناسه اثر(Guid)</param>
        /// <param name="token">توکن جهت احراز هویت</param>
        /// <returns>نتیجه پردازش عملیات دریافت اطلاعات اثر</returns>
        public async Task<ResponseDto<WorkDto>> GetItem(Guid id, string? token = null)
        {
            ResponseDto<WorkDto> result = new ResponseDto<WorkDto>();
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
            try
            {
                // The Guid is formatted with hyphens, for example
                // /Work/GetItem/3f2504e0-4f89-11d3-9a0c-0305e82c3301, and no body is sent.
                var url = $"/Work/GetItem/{id}";
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                var responseResult = await _httpClient.SendAsync(request);
                statusCode = responseResult.StatusCode;
                result.HttpStatusCode = statusCode;
                if (responseResult.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<ResponseDto<WorkDto>>(await responseResult.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                    return result;
                }
                result.HttpStatusCode = responseResult.StatusCode;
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
        /// بروزرسانی اثر
        /// </summary>
        /// <param name="updateWorkDto">مدل بروزرسانی جهت بروزرسانی اثر</param>
        /// <param name="token">توکن جهت احراز هویت</param>
        /// <returns>نتیجه پردازش عملیات بروزرسانی</returns>
        public async Task<ResponseDto> Update(UpdateWorkDto updateWorkDto, string? token = null)
        {
            ResponseDto result = new ResponseDto();
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
            try
            {
                var url = $"/Work/Update";
                var request = new HttpRequestMessage(HttpMethod.Put, url);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                var body = new StringContent(JsonConvert.SerializeObject(updateWorkDto), Encoding.UTF8, "application/json");
                // Update is the only call that uses PUT; the whole UpdateWorkDto goes in the JSON
                // body, and the path carries no id, so the target work is identified only by that
                // dto.
                request.Content = body;
                var responseResult = await _httpClient.SendAsync(request);
                statusCode = responseResult.StatusCode;
                result.HttpStatusCode = statusCode;
                if (responseResult.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<ResponseDto>(await responseResult.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                    return result;
                }
                result.HttpStatusCode = responseResult.StatusCode;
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
        /// حذف اثر
        /// </summary>
        /// <param name="id">شناسه اثر(Guid)</param>
        /// <param name="token">توکن جهت احراز هویت</param>
        /// <returns>نتیجه پردازش عملیات حذف</returns>
        public async Task<ResponseDto> Delete(Guid id, string? token = null)
        {
            ResponseDto result = new ResponseDto();
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
            try
            {
                var url = $"/Work/Delete/{id}";
                var request = new HttpRequestMessage(HttpMethod.Delete, url);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                // DELETE carries no body; the id in the path is the only thing sent, plus the
                // authorization header if one is set.
                var responseResult = await _httpClient.SendAsync(request);

                statusCode = responseResult.StatusCode;
                result.HttpStatusCode = statusCode;
                if (responseResult.IsSuccessStatusCode)
                {
                    // A success reply such as 204 with no body deserializes to null here and is
                    // reported through the catch as "response is empty" with status 204.
                    result = JsonConvert.DeserializeObject<ResponseDto>(await responseResult.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
                    return result;
                }
                result.HttpStatusCode = responseResult.StatusCode;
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
