/*
 * Carries changes to an existing storage location identified by Id; Validate requires only a
 * non-blank Title, adding a Persian message and setting BadRequest otherwise, and does not check
 * Id, phone or address.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;

public class UpdateKeepingLocationDto
{
    public Guid Id { get; set; }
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
