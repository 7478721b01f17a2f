/*
 * Carries the editable fields of an existing user and a looser local check. Unlike the insert
 * check, empty names and phone numbers are allowed, and values are tested without trimming.
 * Because the pattern admits whitespace, a leading or trailing space around an otherwise Persian
 * name still passes.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
public class UpdateUserDto
{
    public Guid Id { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string NationalCode { get; set; } = string.Empty;
    public string PhoneNumber { get; set; } = string.Empty;
    public List<Guid> RoleIds { get; set; } = new();
    public Guid? LastRoleId { get; set; }
    public InsertContentDto? InsertContentDto { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new()
        {
            HttpStatusCode = HttpStatusCode.OK,
        };
        Regex PersianLetters = new(@"^[ آابپتثجچحخدذرزژسشصضطظعغفقکگلمنوهیئ\s]+$");
        Regex IranianPhoneNumberRegex = new(@"^((0?9)|(\+?989))\d{2}\W?\d{3}\W?\d{4}$");
        // Only a non-empty first name is checked; an empty one leaves the status OK.
        if (!string.IsNullOrEmpty(FirstName) && !PersianLetters.IsMatch(FirstName))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام باید فقط شامل حروف فارسی باشد");
        }
        // The same rule applies to the last name, each failure adding its own message.
        if (!string.IsNullOrEmpty(LastName) && !PersianLetters.IsMatch(LastName))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام خانوادگی باید فقط شامل حروف فارسی باشد");
        }
        // An empty string, which is the default, skips the phone check. The pattern is anchored,
        // so extra text around a valid number fails.
        if (!string.IsNullOrEmpty(this.PhoneNumber) && !IranianPhoneNumberRegex.IsMatch(this.PhoneNumber))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("شماره موبایل وارد شده معتبر نمی‌باشد");
        }
        return result;
    }
}
