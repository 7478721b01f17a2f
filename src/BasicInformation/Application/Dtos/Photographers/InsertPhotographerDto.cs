/*
 * Carries the data for creating a photographer, including nested education and career entries and
 * an optional uploaded content item. Validate runs every check in turn rather than stopping at the
 * first, so the returned response lists all problems at once, and any failure turns the status
 * from OK to BadRequest. Only first and last name are required; the national code, mobile and
 * landline are checked only when supplied.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.Library.Tools.Tokens;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;

public class InsertPhotographerDto
{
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
    /// <summary>
    /// Held apart from CareerRecords; Validate below checks neither this nor the nested lists.
    /// </summary>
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
        // Anchored, so the whole string must be the number: "0912 123 4567" matches as 09, 12, a
        // separator, 123, a separator and 4567.
        Regex regexMobile = new Regex(@"^((0?9)|(\+?989))\d{2}\W?\d{3}\W?\d{4}$");
        // Digits only, a leading 0 then at least nine more: "02112345678" passes, while
        // "021-12345678" fails on the hyphen.
        Regex regexTelNumber = new Regex(@"^0[0-9]{2,}[0-9]{7,}$");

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

        // Runs only for a non-empty code; the format check itself is done by NationalCodeHelper.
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
