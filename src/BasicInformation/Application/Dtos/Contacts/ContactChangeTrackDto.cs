/*
 * Snapshot of a contact's fields kept as a change-track entry, with ContactId pointing back to its
 * contact and its own insert and update audit values; ContactDto holds a list of these.
 */
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;

public class ContactChangeTrackDto
{
    public Guid Id { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    /// <summary>
    /// FatherName, Code and NationalCode default to empty strings rather than null.
    /// </summary>
    public string FatherName { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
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
    public Guid? ContactId { get; set; }
}
