/*
 * Filter for organizations; ParentId is non-nullable, so an unset value is Guid.Empty.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;

public class OrganizationSearchDto
{
    public Guid ParentId { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
}
