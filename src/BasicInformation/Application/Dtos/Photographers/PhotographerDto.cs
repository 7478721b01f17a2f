/*
 * Read model returned for a photographer, combining the stored fields with the linked contact,
 * education and career records as their own DTOs, plus insert and last-update audit values.
 */
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.CareerRecords;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.EducationRecords;
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;

public class PhotographerDto
{
    /// <summary>
    /// Initialized with default!, so it stays null until assigned despite the non-nullable type.
    /// </summary>
    public ContactDto contact { get; set; } = default!;
    public Guid? ContactId { get; set; }
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string? NationalCode { get; set; }
    public bool? IsDead { get; set; }
    public string? Photo { get; set; }
    public string? FatherName { get; set; }
    public string? BCCode { get; set; }
    public DateTime? BirthDate { get; set; }
    public string? BirthPlace { get; set; }
    public string? Email { get; set; }
    /// <summary>
    /// Education entries come as EducationRecordDto, which adds an Id to the insert-side fields.
    /// </summary>
    public List<EducationRecordDto>? EducationRecords { get; set; }
    public int? ArtLevel { get; set; }
    public SacrificeEnum Sacrifice { get; set; }
    public int? VeteranPercentage { get; set; }
    public int? DaysInFrontLine { get; set; }
    public List<CareerRecordDto>? CareerRecords { get; set; }
    public CareerRecordDto? CurrentCareerRecord { get; set; }
    public string? Address { get; set; }
    public string? PostalCode { get; set; }
    public string? TelNumber { get; set; }
    public string? PhoneNumber { get; set; }
    /// <summary>
    /// Non-nullable but with no initializer, so it is null unless set.
    /// </summary>
    public List<WorksTypeEnum> WorksTypes { get; set; }
    public string? OtherWorkTypeDetail { get; set; }
    public string? Description { get; set; }
    public DateTime InsertTime { get; set; }
    public DateTime? LastUpdateTime { get; set; }
    public Guid InsertUserId { get; set; }
}
