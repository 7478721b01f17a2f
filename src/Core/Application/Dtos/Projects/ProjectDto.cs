/*
 * Read model of a project: its title, its description and referral note, the role it is referred
 * to, its works and their count, a work status and insert metadata. WorkCount is a separate field
 * and is not computed from Works here.
 */
using Pelrovio.TaldeRel.Core.Application.Dtos.Works;
using Pelrovio.TaldeRel.Core.Enumeration.Works;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
public class ProjectDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; }
    public string ReferralDescription { get; set; }
    public int WorkCount { get; set; }
    public Guid RoleId { get; set; }
    public List<WorkDto> Works { get; set; } = new List<WorkDto>();
    public WorkStatus WorkStatus { get; set; }
    public Guid InsertUserId { get; set; }
    public DateTime InsertTime { get; set; }
}
