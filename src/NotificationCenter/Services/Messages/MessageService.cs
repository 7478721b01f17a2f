/*
 * Sends messages through the gateway's /Message/SendMessage endpoint. The constructor reads the
 * gateway address from configuration and builds one HttpClient that every call reuses. A bearer
 * token goes only with the call that passes it. SendMessage never throws:
 * every failure, including a non-success reply, comes back as a ResponseDto holding the exception
 * text and a status code.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.NotificationCenter.Application.Dtos;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;

namespace Pelrovio.TaldeRel.NotificationCenter.Services.Messages;

public class MessageService : IMessageService
{
    private readonly HttpClient _httpClient;

    public MessageService(
        IConfiguration configuration
    )
    {
        // A missing BaseURLs:Gateway key makes construction fail at once rather than at the first
        // send. A value that is not an absolute URI makes new Uri throw on the next line.
        var baseUrl = configuration["BaseURLs:Gateway"] ?? throw new Exception("Gateway URL Not Found");

        _httpClient = new HttpClient()
        {
            BaseAddress = new Uri(baseUrl)
        };
    }

    /// <summary>
    /// Sends the token with the Bearer scheme, so the header reads Authorization: Bearer
    /// &lt;token&gt;. A null or empty token sends no Authorization header.
    /// </summary>
    public async Task<ResponseDto> SendMessage(
        SendMessageRequestDto sendMessageRequestDto,
        string? token = null)
    {
        var result = new ResponseDto();
        // Stays 500 when the exception happens before any reply, such as when the gateway cannot
        // be reached.
        var statusCode = HttpStatusCode.InternalServerError;

        try
        {
            //url
            var url = "/Message/SendMessage";

            var request = new HttpRequestMessage(HttpMethod.Post, url);
            //add Header
            if (!string.IsNullOrEmpty(token))
                request.Headers.Authorization =
                    new AuthenticationHeaderValue("Bearer", token);

            //convert content to string(json) and then convert it to a byte array 
            var content = new StringContent(
                JsonConvert.SerializeObject(sendMessageRequestDto)
                , Encoding.UTF8, "application/json"
            );

            //request
            request.Content = content;
            var response = await _httpClient.SendAsync(request);

            //set response
            statusCode = response.StatusCode;
            result.HttpStatusCode = statusCode;

            //analyze response
            if (response.IsSuccessStatusCode)
            {
                result = JsonConvert.DeserializeObject<ResponseDto>(
                             await response.Content.ReadAsStringAsync()
                         ) ??
                         throw new Exception("response is empty");
                return result;
            }

            // A failure status is turned into an exception here, so the catch below returns that
            // exception's text in Messages together with the real status code from the reply.
            throw new Exception($"Failed to delete resource. Status code: {response.StatusCode}");
        }
        catch (Exception e)
        {
            result.Messages = [e.Message];
            result.HttpStatusCode = statusCode;
            return result;
        }
    }
}
