/*
 * Wraps the token web service. Each method builds a path under /Token, optionally sets a Bearer
 * Authorization header on its request, sends the matching verb and JSON body, and folds every
 * outcome into a ResponseDto instead of throwing. All methods share one HttpClient built from the
 * constructor's URL, but a token goes only with the call that passes it. A success returns the
 * deserialized body, a failure status returns only the status, and an exception returns its
 * message.
 */
using System.Net;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;
using Newtonsoft.Json;
using System.Text;

namespace Pelrovio.TaldeRel.SSO.Services.Tokens
{
    public class TokenService
    {
        /// <summary>
        /// The client is public and settable, so callers can replace it; every method reads it at
        /// call time.
        /// </summary>
        public HttpClient _httpClient { get; set; }
        public TokenService(string url)
        {
            _httpClient = new HttpClient()
            {
                BaseAddress = new Uri(url)
            };
        }
        /// <summary>
        /// Sends a DELETE with no body. The result carries only a status and messages, with no
        /// Data.
        /// </summary>
        public async Task<ResponseDto> CheckTokenRevoked(string token = null)
        {
            var result = new ResponseDto();
            // Starts at 500 so that an exception thrown before any reply arrives, such as a
            // refused connection or a timeout, is reported as InternalServerError.
            var statusCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                //url
                var url = "/Token/CheckTokenRevoked";

                var request = new HttpRequestMessage(HttpMethod.Delete, url);
                //add header
                if (!string.IsNullOrEmpty(token))
                {
                    // The header reads Authorization: Bearer <token>, on this request only. A null
                    // or empty token sends no header.
                    request.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                }

                //request
                var response = await _httpClient.SendAsync(request);
                //set response
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;
                //analyze response
                if (response.IsSuccessStatusCode)
                {
                    // On success, the deserialized body replaces result entirely, so the status
                    // set just above does not carry over. A body of JSON null makes
                    // DeserializeObject return null, which throws and is caught. A 200 reply with
                    // body null therefore returns status 200 and the message "response is empty".
                    result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ??
                             throw new Exception("response is empty");
                    return result;
                }

                // Failure codes skip reading the body, so any error text the server sent never
                // reaches the caller; only the status comes back.
                result.HttpStatusCode = response.StatusCode;
                return result;
            }
            catch (Exception e)
            {
                // Messages becomes a one-item list holding only the exception text. statusCode
                // keeps the real code when the exception came after the reply, for example when
                // the body is not valid JSON.
                result.Messages = new List<string>(1) { e.Message };
                result.HttpStatusCode = statusCode;
                return result;
            }
        }

        /// <summary>
        /// Gets a new TokenDto by GET, with the refresh token as the last path segment.
        /// </summary>
        public async Task<ResponseDto<TokenDto>> GenerateRefreshToken(string refreshToken, string token = null)
        {
            var result = new ResponseDto<TokenDto>();
            var statusCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                //url
                var url = "/Token/GenerateRefreshToken/" + refreshToken;

                var request = new HttpRequestMessage(HttpMethod.Get, url);
                //add header
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                }

                //request
                var response = await _httpClient.SendAsync(request);
                //set response
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;
                //analyze response
                if (response.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<ResponseDto<TokenDto>>(await response.Content.ReadAsStringAsync()) ??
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
        /// Posts credentials as JSON and returns the key string in Data.
        /// </summary>
        public async Task<ResponseDto<string>> GenerateSSOKey(GenerateSSOKeyDto generateSSOKeyDto = null, string token = null)
        {
            var result = new ResponseDto<string>();
            var statusCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                //url
                var url = "/Token/GenerateSSOKey";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                //add header
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                }

                // With the default null dto, SerializeObject yields the text null, so the body
                // sent is the JSON literal null rather than an empty object.
                var content = new StringContent(JsonConvert.SerializeObject(generateSSOKeyDto), Encoding.UTF8, "application/json");
                //request
                request.Content = content;
                var response = await _httpClient.SendAsync(request);
                //set response
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;
                //analyze response
                if (response.IsSuccessStatusCode)
                {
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
        /// Posts the token request as JSON. Unset nullable fields are written as null, because
        /// Newtonsoft's default settings include null values.
        /// </summary>
        public async Task<ResponseDto<TokenDto>> GenerateToken(GenerateTokenDto generateTokenDto, string token = null)
        {
            var result = new ResponseDto<TokenDto>();
            var statusCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                //url
                var url = "/Token/GenerateToken";

                var request = new HttpRequestMessage(HttpMethod.Post, url);
                //add header
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                }

                var content = new StringContent(JsonConvert.SerializeObject(generateTokenDto), Encoding.UTF8, "application/json");
                //request
                request.Content = content;
                var response = await _httpClient.SendAsync(request);
                //set response
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;
                //analyze response
                if (response.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<ResponseDto<TokenDto>>(await response.Content.ReadAsStringAsync()) ??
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
        /// Sends the token pair with PUT. As with CheckTokenRevoked, the result holds only a status
        /// and messages.
        /// </summary>
        public async Task<ResponseDto> Revoke(RevokeTokenDto revokeTokenDto, string token = null)
        {
            var result = new ResponseDto();
            var statusCode = System.Net.HttpStatusCode.InternalServerError;
            try
            {
                //url
                var url = "/Token/Revoke";

                var request = new HttpRequestMessage(HttpMethod.Put, url);
                //add header
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization =
                        new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                }

                var content = new StringContent(JsonConvert.SerializeObject(revokeTokenDto), Encoding.UTF8, "application/json");
                //request
                request.Content = content;
                var response = await _httpClient.SendAsync(request);
                //set response
                statusCode = response.StatusCode;
                result.HttpStatusCode = statusCode;
                //analyze response
                if (response.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<ResponseDto>(await response.Content.ReadAsStringAsync()) ??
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
}
