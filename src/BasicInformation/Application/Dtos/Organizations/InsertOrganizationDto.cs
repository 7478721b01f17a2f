/*
 * Carries the data for creating an organization, optionally under a parent organization and linked
 * to existing contacts by id. Validate checks every rule in turn, adds a Persian message for each
 * failure and turns the status from OK to BadRequest, so all problems come back together.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;

public class InsertOrganizationDto
{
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
    /// <summary>
    /// Optional link to a parent organization by id; Validate does not check that it exists.
    /// </summary>
    public Guid? ParentId { get; set; }
    /// <summary>
    /// Contacts are referenced by id only; none are created here.
    /// </summary>
    public List<Guid>? ContactIds { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        Regex emailRegex = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");

        // IsNullOrWhiteSpace makes a title of only spaces count as missing.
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

        // Email is optional and is pattern-checked only when it holds non-blank text.
        if (!string.IsNullOrWhiteSpace(Email) && !emailRegex.IsMatch(Email))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("ایمیل سازمان معتبر نمی‌باشد");
        }

        return result;
    }
}
