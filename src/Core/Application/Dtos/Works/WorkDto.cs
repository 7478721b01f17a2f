/*
 * Read model of a work. It has the descriptive fields of the update object, plus owner and
 * photographer names, the parent collection, the projects holding the work, insert metadata and
 * stored files.
 */
using Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
using Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
using Pelrovio.TaldeRel.Core.Enumeration.Works;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Works;
public class WorkDto
{
    public Guid Id { get; set; }
    public Guid InsertUserId { get; set; }

    public string Code { get; set; } = string.Empty;
    public string OwnerFullName { get; set; } = string.Empty;
    public string PhotographerFullName { get; set; } = string.Empty;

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

    /// <summary>
    /// Collection and Projects start as empty objects, so they are not null even when nothing is
    /// loaded.
    /// </summary>
    public CollectionDto Collection { get; set; } = new CollectionDto();
    public List<ProjectDto> Projects { get; set; } = new List<ProjectDto>();
    public DateTime InsertTime { get; set; }
    public Guid CollectionId { get; set; }

    /// <summary>
    /// URLs has no initializer and stays null until it is set.
    /// </summary>
    public List<URLDto> URLs { get; set; }
}
