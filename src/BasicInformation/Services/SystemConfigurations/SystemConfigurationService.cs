/*
 * Reads and adds system configuration settings through the web API, using the same request pattern
 * as the user client. Each call optionally sets a Bearer Authorization header on its own request
 * and sends to a fixed path under /SystemConfiguration. It returns a response DTO holding either
 * the server's JSON body or the status code and exception message of a failed call. One HttpClient
 * per instance carries the base address into every request.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.SystemConfigurations;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
namespace Pelrovio.TaldeRel.BasicInformation.Services.SystemConfigurations;
public class SystemConfigurationService
{
    #region Properties
    /// <summary>
    /// Public and settable; every later call on this instance goes through it.
    /// </summary>
    public HttpClient _httpClient { get; set; }
    #endregion
    #region Constructors
    public SystemConfigurationService(string url)
    {
        // A url that is not an absolute URI throws here. The request paths start with '/', so they
        // resolve from the host root of this address, and any path in the url is dropped.
        this._httpClient = new HttpClient()
        {
            BaseAddress = new Uri(url)
        };
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Gets all settings in one GET with no paging or filter. An unreachable server yields the
    /// default DTO with status 500 and the exception text in Messages.
    /// </summary>
    public async Task<ResponseDto<List<SystemConfigurationDto>>> GetList(string? token = null)
    {
        var result = new ResponseDto<List<SystemConfigurationDto>>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/SystemConfiguration/GetList";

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
                result = JsonConvert.DeserializeObject<ResponseDto<List<SystemConfigurationDto>>>(apiResult) ?? throw new Exception("response is empty");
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
    public async Task<ResponseDto<SystemConfigurationDto>> GetItem(string key, string? token = null)
    {
        var result = new ResponseDto<SystemConfigurationDto>();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            // The key is URL-escaped, so a key containing '/' or '?' is sent as part of the key.
            var uri = "/SystemConfiguration/GetItem/" + Uri.EscapeDataString(key);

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
                result = JsonConvert.DeserializeObject<ResponseDto<SystemConfigurationDto>>(apiResult) ?? throw new Exception("response is empty");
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
    /// Returns the non-generic ResponseDto, so success shows only through its status and messages,
    /// not through a returned setting.
    /// </summary>
    public async Task<ResponseDto> Insert(InsertSystemConfigurationDto insertSystemConfigurationDto, string? token = null)
    {
        var result = new ResponseDto();
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/SystemConfiguration/Insert";

            var request = new HttpRequestMessage(HttpMethod.Post, uri);
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            var json = new StringContent(JsonConvert.SerializeObject(insertSystemConfigurationDto), Encoding.UTF8, "application/json");
            request.Content = json;
            var response = await _httpClient.SendAsync(request);
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;
            if (response.IsSuccessStatusCode)
            {
                var apiResult = await response.Content.ReadAsStringAsync();
                // A success body of null throws here. The catch then returns the local DTO with
                // the real status, for example 201, and the message 'response is empty'.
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
    #endregion

}
