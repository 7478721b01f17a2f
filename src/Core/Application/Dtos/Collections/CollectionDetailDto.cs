/*
 * One detail row of a collection: a file range, negative and frame counts, the same four values
 * for the archive, the material type and the insert time. All ranges and counts are optional.
 */
using Pelrovio.TaldeRel.Core.Enumeration.Works;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
public class CollectionDetailDto
{
    public Guid Id { get; set; }
    public string? FromFile { get; set; }
    public string? ToFile { get; set; }
    public int? NegativeCount { get; set; }
    public int? FrameCount { get; set; }

    public string? ArchiveFromFile { get; set; }
    public string? ArchiveToFile { get; set; }
    public int? ArchiveNegativeCount { get; set; }
    public int? ArchiveFrameCount { get; set; }
    public MaterialTypeEnum MaterialType { get; set; }

    public DateTime InsertTime { get; set; }
}
