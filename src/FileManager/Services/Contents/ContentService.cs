/*
 * Sends a new file content to a server over HTTP. The constructor fixes the base address once, and
 * Insert serializes an InsertContentDto to JSON, posts it to /Content/Insert and turns the reply
 * into a ResponseDto<string>. Failures never escape as exceptions; they come back as a result
 * carrying the status and, for thrown errors, the exception message. Insert does not call Validate
 * on the dto.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace Pelrovio.TaldeRel.FileManager.Services.Contents
{
    public class ContentService
    {
        public HttpClient _httpClient { get; set; }
        public ContentService(string url)
        {
            // The url string is the only configuration; a value that is not an absolute URI makes
            // this constructor throw.
            _httpClient = new HttpClient { BaseAddress = new Uri(url) };
        }

        /// <summary>
        /// درج عکس جدید
        /// </summary>
        /// <param name="insertContentDto">مدل درج محتوا</param>
        /// <param name="token">توکن جهت احراز هویت</param>
        /// <returns>نتیجه پردازش عملیات درج</returns>
        public async Task<ResponseDto<string>> Insert(InsertContentDto insertContentDto, string? token = null)
        {
            ResponseDto<string> result = new ResponseDto<string>();
            // Stays InternalServerError if the request throws before any reply arrives, for
            // example when the server cannot be reached.
            HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
            try
            {
                var url = $"/Content/Insert";
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                var body = new StringContent(JsonConvert.SerializeObject(insertContentDto), Encoding.UTF8, "application/json");
                request.Content = body;
                var responseResult = await _httpClient.SendAsync(request);
                statusCode = responseResult.StatusCode;
                result.HttpStatusCode = statusCode;
                if (responseResult.IsSuccessStatusCode)
                {
                    // A reply body of null deserializes to null, throws here and ends in the catch
                    // with the message "response is empty" and the real success status.
                    result = JsonConvert.DeserializeObject<ResponseDto<string>>(await responseResult.Content.ReadAsStringAsync()) ?? throw new Exception("response is empty");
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
                result.Messages = new List<string>() { ex.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }
    }
}
