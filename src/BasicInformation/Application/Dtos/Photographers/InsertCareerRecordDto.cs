/*
 * Holds one career entry sent with a photographer; only Title is required, and Validate adds the
 * required-title message when Title is null or empty.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;

public class InsertCareerRecordDto
{
    public string Title { get; set; } = string.Empty;
    public string? Type { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        if (string.IsNullOrEmpty(Title))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("عنوان شغلی اجباری است");
        }

        return result;
    }
}
