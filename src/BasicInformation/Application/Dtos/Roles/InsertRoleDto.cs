/*
 * Data for creating a role, with a local check that the name is present.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
public class InsertRoleDto
{
    public string Name { get; set; } = string.Empty;
    public string AccessCode { get; set; } = string.Empty;

    public ResponseDto Validate()
    {
        ResponseDto responseDto = new()
        {
            HttpStatusCode = HttpStatusCode.OK,
        };
        // IsNullOrWhiteSpace rejects null, empty and blank names alike. AccessCode is not checked,
        // so an empty code passes with status OK.
        if (string.IsNullOrWhiteSpace(this.Name))
        {
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
            responseDto.Messages.Add("نام نقش نباید خالی باشد");
        }
        return responseDto;
    }
}
