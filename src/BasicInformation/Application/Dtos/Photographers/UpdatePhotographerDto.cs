/*
 * Carries the data for changing an existing photographer, identified by Id, with the same fields
 * as creation and nested entries reusing the insert-side education and career DTOs. Validate runs
 * every check and collects one Persian message per failed rule, so a caller sees all problems
 * together. First and last name are required; national code, mobile and landline are checked only
 * when given.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.Library.Tools.Tokens;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;

public class UpdatePhotographerDto
{
    /// <summary>
    /// Identifies the photographer to change; Validate does not check it, so Guid.Empty passes.
    /// </summary>
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public Guid? ContactId { get; set; }
    public string? NationalCode { get; set; }
    public string? FatherName { get; set; }
    public string? BCCode { get; set; }
    public DateTime? BirthDate { get; set; }
    public string? BirthPlace { get; set; }
    public string? Email { get; set; }
    public List<InsertEducationRecordDto>? EducationRecords { get; set; }
    public int? ArtLevel { get; set; }
    public SacrificeEnum Sacrifice { get; set; }
    public int? VeteranPercentage { get; set; }
    public int? DaysInFrontLine { get; set; }
    public List<InsertCareerRecordDto>? CareerRecords { get; set; }
    public InsertCareerRecordDto? CurrentCareerRecord { get; set; }
    public string? Address { get; set; }
    public string? PostalCode { get; set; }
    public string? TelNumber { get; set; }
    public string? PhoneNumber { get; set; }
    public List<WorksTypeEnum>? WorksTypes { get; set; }
    public string? OtherWorkTypeDetail { get; set; }
    public string? Description { get; set; }
    public InsertContentDto? InsertContentDto { get; set; }
    public bool? IsDead { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        // Anchored mobile pattern: "+989121234567" matches through the +989 branch, then 12, 123
        // and 4567.
        Regex regexMobile = new Regex(@"^((0?9)|(\+?989))\d{2}\W?\d{3}\W?\d{4}$");
        // Needs a 0, two or three digits, a hyphen and exactly eight digits: "021-12345678"
        // passes, "02112345678" fails.
        Regex regexTelNumber = new Regex(@"^0\d{2,3}-\d{8}$");

        if (string.IsNullOrEmpty(FirstName))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام عکاس الزامی است");
        }

        if (string.IsNullOrEmpty(LastName))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام خانوادگی عکاس الزامی است");
        }

        // Runs only for a non-empty code; the check itself is in NationalCodeHelper.
        if (!string.IsNullOrEmpty(NationalCode) && !NationalCodeHelper.NationalCodeIsValid(NationalCode))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("کد ملی عکاس معتبر نمی‌باشد");
        }

        if (!string.IsNullOrEmpty(PhoneNumber) && !regexMobile.IsMatch(PhoneNumber))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("شماره تماس عکاس معتبر نمی‌باشد");
        }

        if (!string.IsNullOrEmpty(TelNumber) && !regexTelNumber.IsMatch(TelNumber))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("شماره ثابت عکاس معتبر نمی‌باشد");
        }

        return result;
    }
}
