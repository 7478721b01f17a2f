/*
 * Read model for a contact, the person linked to photographers and organizations, with audit ids
 * for insert and last update and the list of its change-track entries.
 */
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;

public class ContactDto
{
    public Guid Id { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string FatherName { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    /// <summary>
    /// A non-nullable string defaulting to empty, unlike the photographer's nullable national code.
    /// </summary>
    public string NationalCode { get; set; } = string.Empty;
    public DateTime? BirthDate { get; set; }
    public string? TelNumber { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Address { get; set; }
    public string? PhotoUrl { get; set; }
    public string? Description { get; set; }
    public DateTime InsertTime { get; set; }
    public DateTime? LastUpdateTime { get; set; }
    public Guid? InsertUserId { get; set; }
    public Guid? LastUpdateUserId { get; set; }
    public List<ContactChangeTrackDto>? ContactChangeTracks { get; set; }
}
