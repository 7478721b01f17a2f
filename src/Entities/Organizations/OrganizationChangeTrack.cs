/*
 * Holds an organization's title, code, contact details, work count and work types, with links to a
 * parent, to contacts and to an organization. It carries the Auditable attribute.
 */
using Pelrovio.Library.Attributes;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pelrovio.TaldeRel.Entities.Organizations;

[Auditable]
public class OrganizationChangeTrack
{
    public Guid Id { get; set; }

    /// <summary>
    /// required means every object initializer must set Title and Code, or the code does not
    /// compile.
    /// </summary>
    public required string Title { get; set; }
    public required string Code { get; set; }
    public string? Description { get; set; }
    public string? Website { get; set; }
    public string? TelNumber { get; set; }
    public string? Email { get; set; }
    public string? Address { get; set; }
    public string? PostalCode { get; set; }
    public string? FaxNumber { get; set; }
    public int WorkCount { get; set; }
    public List<WorksTypeEnum>? WorksTypes { get; set; }
    public string? OtherWorksType { get; set; }
    /// <summary>
    /// Has no setter and no initializer here, so no code can assign it after the object is
    /// constructed.
    /// </summary>
    public DateTime InsertTime { get; }

    //Parent
    public Guid? ParentId { get; set; }
    public virtual OrganizationDto? Parent { get; set; }

    //3-Contact infos
    public virtual ICollection<ContactDto>? Contacts { get; set; }

    //Audit
    public virtual OrganizationDto? Organization { get; set; }
}
