/*
 * The result every client returns instead of throwing: an HTTP status, which starts as OK, and a
 * list of messages, which starts empty. ResponseDto<T> adds the returned data.
 */
using System.Net;

namespace Pelrovio.Library.Dtos.Response;

public class ResponseDto
{
    public HttpStatusCode HttpStatusCode { get; set; } = HttpStatusCode.OK;
    public List<string> Messages { get; set; } = new();
}

public class ResponseDto<T> : ResponseDto
{
    public T? Data { get; set; }
}
