/*
 * Carries the edited fields of an existing work, identified by Id, together with new file content,
 * and checks them before the update is applied. Validate runs every check without stopping early,
 * so all problems come back in one response.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Core.Enumeration.Works;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Works;
public class UpdateWorkDto
{
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    public WorkShareLevel WorkShareLevel { get; set; }
    public WorkStatus WorkStatus { get; set; }
    public string Subject { get; set; }
    public string? PublicFigure { get; set; }
    public string? Location { get; set; }
    public string Description { get; set; }
    public DateTime? PictureDate { get; set; }
    public DateTime? SecondPictureDate { get; set; }
    public DateEnum? Date { get; set; }
    public string? FileNumber { get; set; }
    public string? FrameNumber { get; set; }
    public string? Binder { get; set; }

    public Guid CollectionId { get; set; }

    /// <summary>
    /// Starts as an empty content object, so it is not null when no file is sent.
    /// </summary>
    public InsertContentDto InsertContentDto { get; set; } = new InsertContentDto();

    public ResponseDto Validate()
    {
        // Starts at OK and turns to BadRequest on any failed check. Example: a Code of "  " with
        // an empty CollectionId gives BadRequest with two messages. Subject, Description and the
        // dates are not checked.
        var response = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        if (string.IsNullOrWhiteSpace(this.Code))
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("کد اثر نمی‌تواند خالی باشد");
        }

        if (this.CollectionId == Guid.Empty)
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("مجموعه آثار نمی‌تواند خالی باشد");
        }
        return response;
    }

}
