/*
 * A role as returned by the service. Only AccessCode may be null; the other strings default to
 * empty.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
public class RoleDto
{
    public Guid Id { get; set; }
    public string? AccessCode { get; set; }
    public string Name { get; set; } = string.Empty;
    public string NormalizedName { get; set; } = string.Empty;
    public string ConcurrencyStamp { get; set; } = string.Empty;
}
