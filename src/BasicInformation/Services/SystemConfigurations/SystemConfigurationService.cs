/*
 * Reads and adds system configuration settings through the web API, using the same request pattern
 * as the user client. Each call optionally sets the shared client's Authorization header and sends
 * to a fixed path under /SystemConfiguration. It returns a response DTO holding either the
 * server's JSON body or the status code and exception message of a failed call. One HttpClient per
 * instance carries the base address, and any header set earlier, into every later request.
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
    /// Public and settable; an Authorization header set on it by one call stays on it for every
    /// later call on this instance.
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
        var result = new ResponseDto<List<SystemConfigurationDto>>() as ResponseDto<List<SystemConfigurationDto>>;
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/SystemConfiguration/GetList";

            if (!string.IsNullOrEmpty(token))
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token);
            }

            var response = await _httpClient.GetAsync(uri);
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
        var result = new ResponseDto<SystemConfigurationDto>() as ResponseDto<SystemConfigurationDto>;
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            // The key is appended without URL escaping, so a key containing '/' or '?' changes the
            // request path or starts a query string instead of being sent as part of the key.
            var uri = "/SystemConfiguration/GetItem/" + key;

            if (!string.IsNullOrEmpty(token))
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token);
            }

            var response = await _httpClient.GetAsync(uri);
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
        var result = new ResponseDto() as ResponseDto;
        var statusCode = HttpStatusCode.InternalServerError;
        try
        {
            var uri = "/SystemConfiguration/Insert";

            if (!string.IsNullOrEmpty(token))
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token);
            }
            var json = new StringContent(JsonConvert.SerializeObject(insertSystemConfigurationDto), Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(uri, json);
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
