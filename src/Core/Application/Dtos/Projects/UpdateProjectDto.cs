/*
 * Input for editing project Id. It has the same fields and checks as the insert object: a blank
 * title and an empty WorkIds list each add a message and set BadRequest.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
public class UpdateProjectDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; }

    public List<Guid> WorkIds { get; set; } = new List<Guid>();

    public Guid InsertUserId { get; set; }
    public DateTime InsertTime { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto response = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        if (string.IsNullOrWhiteSpace(this.Title))
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("عنوان نمی‌تواند خالی باشد");
        }
        // A list count is never negative, so this fails only at zero. A list holding one
        // Guid.Empty still passes.
        if (this.WorkIds.Count <= 0)
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("اثر نمی‌تواند خالی باشد");
        }
        return response;
    }
}
