/*
 * Adds a role-name filter and a list of role ids to the shared search fields.
 */
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos._shared;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
public class RoleSearchDto: SearchDto
{
    public string? Name { get; set; }
    public List<Guid>? RoleIds { get; set; }
}
