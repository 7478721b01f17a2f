/*
 * Read model for an organization, with its linked contacts, its change-track entries as entity
 * objects and its parent as another OrganizationDto, so a chain of parents can nest.
 */
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.Entities.Organizations;
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;

public class OrganizationDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string? Website { get; set; }
    public string? TelNumber { get; set; }
    public string? Email { get; set; }
    public string? Address { get; set; }
    public string? PostalCode { get; set; }
    public string? FaxNumber { get; set; }
    /// <summary>
    /// A plain number set by whoever fills this DTO; nothing here computes it.
    /// </summary>
    public int WorkCount { get; set; }
    public List<WorksTypeEnum>? WorksTypes { get; set; }
    public string? OtherWorksType { get; set; }
    public DateTime InsertTime { get; set; }
    public DateTime? LastUpdateTime { get; set; }
    public Guid? ParentId { get; set; }
    public virtual OrganizationDto? Parent { get; set; }
    public List<ContactDto>? Contacts { get; set; }
    /// <summary>
    /// Uses the OrganizationChangeTrack entity type directly, whereas Contacts uses a DTO.
    /// </summary>
    public List<OrganizationChangeTrack>? OrganizationChangeTracks { get; set; }
}
