/*
 * Carries the data for changing an existing organization, identified by Id, including its parent
 * link and contact ids. Validate applies the same rules as creation, collects a Persian message
 * for each failed rule and turns the status from OK to BadRequest on any failure.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;

public class UpdateOrganizationDto
{
    /// <summary>
    /// Identifies the organization to change; Validate does not check it, so Guid.Empty passes
    /// validation.
    /// </summary>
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
    public List<WorksTypeEnum>? WorksTypes { get; set; }
    public string? OtherWorksType { get; set; }
    public Guid? ParentId { get; set; }
    /// <summary>
    /// Contacts are linked by id only.
    /// </summary>
    public List<Guid>? ContactIds { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        Regex emailRegex = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");

        // Whitespace-only titles count as missing.
        if (string.IsNullOrWhiteSpace(Title))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام سازمان اجباری است");
        }

        if (string.IsNullOrWhiteSpace(Code))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("کد سازمان اجباری است");
        }

        // Email is checked only when it holds non-blank text; a null or blank email is accepted.
        if (!string.IsNullOrWhiteSpace(Email) && !emailRegex.IsMatch(Email))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("ایمیل سازمان معتبر نمی‌باشد");
        }

        return result;
    }
}
