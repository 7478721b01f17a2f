/*
 * Input for creating a project from a title, a description and a list of work ids, with the
 * inserting user and time. Validate requires a non-blank title and at least one work id, and
 * reports both failures together.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
public class InsertProjectDto
{
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; }

    public List<Guid> WorkIds { get; set; } = new List<Guid>();

    public Guid InsertUserId { get; set; }
    public DateTime InsertTime { get; set; }
    public ResponseDto Validate()
    {
        var response = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        if (string.IsNullOrWhiteSpace(this.Title))
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("عنوان نمی‌تواند خالی باشد");
        }
        // Only the count is checked, so duplicate ids or Guid.Empty entries pass.
        if (this.WorkIds.Count <= 0)
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("اثر نمی‌تواند خالی باشد");
        }
        return response;
    }
}
