/*
 * Carries a new contact. Validate requires first name, last name, father's name, national code and
 * code, treating null, empty and whitespace alike; each missing field adds its own Persian message
 * and sets BadRequest, so a blank form yields five messages.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;

public class InsertContactDto
{
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string FatherName { get; set; } = string.Empty;
    public string NationalCode { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    /// <summary>
    /// Birth date, phones, address, photo URL and description are optional and unchecked.
    /// </summary>
    public DateTime? BirthDate { get; set; }
    public string? TelNumber { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Address { get; set; }
    public string? PhotoUrl { get; set; }
    public string? Description { get; set; }
    /// <summary>
    /// Lets change-track entries be sent with the new contact; Validate does not look at them.
    /// </summary>
    public List<ContactChangeTrackDto>? ContactChangeTracks { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        if (string.IsNullOrWhiteSpace(FirstName)) 
        {
            result.Messages.Add("نام شخص الزامی است");
            result.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        if (string.IsNullOrWhiteSpace(LastName))
        {
            result.Messages.Add("نام خانوادگی شخص الزامی است");
            result.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        if (string.IsNullOrWhiteSpace(FatherName))
        {
            result.Messages.Add("نام پدر شخص الزامی است");
            result.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        // Only presence is checked here; NationalCodeHelper is not called, so any non-blank text
        // passes.
        if (string.IsNullOrWhiteSpace(NationalCode))
        {
            result.Messages.Add("کد ملی شخص الزامی است");
            result.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        if (string.IsNullOrWhiteSpace(Code))
        {
            result.Messages.Add("کد مالک شخص الزامی است");
            result.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        return result;
    }

}
