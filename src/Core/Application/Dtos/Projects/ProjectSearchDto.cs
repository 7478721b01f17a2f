/*
 * Project search filter that holds only an optional title.
 */
namespace Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
public class ProjectSearchDto
{
    public string? Title { get; set; }
}
