/*
 * Holds the editable state of an existing contact, including audit times, the ids of the inserting
 * and updating users and optional change-track entries, and checks its own required fields before
 * an update is accepted.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;

public class UpdateContactDto
{
    public Guid Id { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string FatherName { get; set; } = string.Empty;
    public string NationalCode { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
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
    /// <summary>
    /// Runs every check without stopping, so all gaps are reported together in check order. The
    /// status starts as OK and any failure sets BadRequest. For example, an empty Id and a
    /// FirstName of spaces give two messages and BadRequest.
    /// </summary>
    public ResponseDto Validate()
    {
        ResponseDto responseDto = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        // An Id that was never set stays Guid.Empty, so a payload without it fails here.
        if (Id == Guid.Empty)
        {
            responseDto.Messages.Add("شناسه شخص الزامی است");
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        // Null, empty and space-only names fail, including the string.Empty default.
        if (string.IsNullOrWhiteSpace(FirstName))
        {
            responseDto.Messages.Add("نام شخص الزامی است");
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        if (string.IsNullOrWhiteSpace(LastName))
        {
            responseDto.Messages.Add("نام خانوادگی شخص الزامی است");
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        if (string.IsNullOrWhiteSpace(FatherName))
        {
            responseDto.Messages.Add("نام پدر شخص الزامی است");
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        if (string.IsNullOrWhiteSpace(NationalCode))
        {
            responseDto.Messages.Add("کد ملی شخص الزامی است");
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        if (string.IsNullOrWhiteSpace(Code))
        {
            responseDto.Messages.Add("کد مالک شخص الزامی است");
            responseDto.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        return responseDto;
    }
}
