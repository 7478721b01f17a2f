/*
 * Client for the document web service: it inserts a document, fetches one by id, and fetches
 * several by a list of ids. Every method follows the same steps on one shared HttpClient: set an
 * optional Bearer Authorization header on the request, send it, then deserialize the body on
 * success. A failure code returns only the status, and any exception is caught into Messages. A
 * token goes only with the call that passes it.
 */
using System.Net;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents;
using Newtonsoft.Json;
using System.Text;

namespace Pelrovio.TaldeRel.Treasury.Services.Documents;

public class DocumentService
{
    /// <summary>
    /// Public and settable, so the client can be replaced; all three methods read it on each call.
    /// </summary>
    public HttpClient _httpClient { get; set; }

    /// <summary>
    /// url must be absolute. Request paths start with '/', so any path in the base address is
    /// dropped when they resolve.
    /// </summary>
    public DocumentService(string url)
    {
        _httpClient = new HttpClient()
        {
            BaseAddress = new Uri(url)
        };
    }

    /// <summary>
    /// Posts the document as JSON and returns a string in Data on success.
    /// </summary>
    public async Task<ResponseDto<string>> Insert(
        InsertDocumentDto insertDocumentDto,
        string? token = null)
    {
        var result = new ResponseDto<string>();
        // Stays 500 unless a reply arrived, so a refused connection returns InternalServerError
        // with the exception text.
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            //url
            var url = "/Document/Insert";

            var request = new HttpRequestMessage(HttpMethod.Post, url);
            //add header
            if (!string.IsNullOrEmpty(token))
            {
                // The header reads Bearer followed by the token, on this request only. A null or
                // empty token sends no header.
                request.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }

            //convert content to string(json) and then convert it to a byte array 
            var content = new StringContent(JsonConvert.SerializeObject(insertDocumentDto), Encoding.UTF8, "application/json");

            //request
            request.Content = content;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;

            //analyze response
            if (response.IsSuccessStatusCode)
            {
                // The deserialized body replaces result entirely. A body of JSON null throws
                // "response is empty", which is caught below with the reply's status kept.
                result = JsonConvert.DeserializeObject<ResponseDto<string>>(await response.Content.ReadAsStringAsync()) ??
                         throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception e)
        {
            result.Messages = new List<string>(1) { e.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// The Guid goes into the path in its default hyphenated form, for example
    /// /Document/GetItemById/3f2504e0-4f89-11d3-9a0c-0305e82c3301, and is fetched by GET.
    /// </summary>
    public async Task<ResponseDto<DocumentDto>> GetItemById(
        Guid id,
        string? token = null)
    {
        var result = new ResponseDto<DocumentDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            //url
            var url = $"/Document/GetItemById/{id}";

            var request = new HttpRequestMessage(HttpMethod.Get, url);
            //add header
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }

            //request
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;

            //analyze response
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<DocumentDto>>(await response.Content.ReadAsStringAsync()) ??
                         throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception e)
        {
            result.Messages = new List<string>(1) { e.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }

    /// <summary>
    /// Sends the ids as a JSON array in a POST body instead of in the URL.
    /// </summary>
    public async Task<ResponseDto<List<DocumentDto>>> GetList(
        List<Guid> ids,
        string? token = null)
    {
        // Two ids produce a body like ["3f25…","9a0c…"]. An empty list sends [] and a null list
        // sends null.
        var result = new ResponseDto<List<DocumentDto>>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            //url
            const string url = "/Document/GetList";

            var request = new HttpRequestMessage(HttpMethod.Post, url);
            //add header
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization =
                    new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }


            //convert content to string(json) and then convert it to a byte array 
            var content = new StringContent(JsonConvert.SerializeObject(ids), Encoding.UTF8, "application/json");

            //request
            request.Content = content;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;

            //analyze response
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto<List<DocumentDto>>>(await response.Content.ReadAsStringAsync()) ??
                         throw new Exception("response is empty");
                return result;
            }

            result.HttpStatusCode = response.StatusCode;
            return result;
        }
        catch (Exception e)
        {
            result.Messages = new List<string>(1) { e.Message };
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
}
