/*
 * Names a project by Id and the status it should move to.
 */
namespace Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
public class ChangeStatusDto
{
    public Guid Id { get; set; }

    public Core.Enumeration.Projects.ProjectStatusEnum ProjectStatus { get; set; }
}
