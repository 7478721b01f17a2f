/*
 * Carries a new storage location where only Title is required: a null, empty or whitespace title
 * adds a Persian message and sets BadRequest, while phone and address go unchecked.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;

public class InsertKeepingLocationDto
{
    public string Title { get; set; } = string.Empty;
    public string? PhoneNumber { get; set; }
    public string? Address { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        if (string.IsNullOrWhiteSpace(Title))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام محل نگهداری نمی‌تواند خالی باشد");
        }

        return result;

    }
}
