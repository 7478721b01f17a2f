/*
 * Carries the fields for creating a user and checks them locally before they are sent. Validate
 * starts from OK and runs every check in turn, so one call can return several messages. Any failed
 * check switches the status to BadRequest.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
public class InsertUserDto
{
    public string UserName { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string NationalCode { get; set; } = string.Empty;
    public bool PasswordChangeRequired { get; set; }
    public string? PhoneNumber { get; set; }
    public InsertContentDto? InsertContentDto { get; set; }

    public ResponseDto Validate()
    {
        ResponseDto result = new()
        {
            HttpStatusCode = HttpStatusCode.OK,
        };
        // Accepts one or more of the listed Persian letters, spaces or other whitespace. Latin
        // letters and digits of any script fail, so Ali or Reza2 is rejected.
        Regex PersianLetters = new(@"^[ آابپتثجچحخدذرزژسشصضطظعغفقکگلمنوهیئ\s]+$");
        // Three to twenty ASCII letters or digits: ab fails on length, and ali_1 fails on the
        // underscore.
        Regex UserNameRegex = new(@"^[a-zA-Z0-9]{3,20}$");
        // Anchored, so the whole string must be the number. 09121234567 matches as 09, 12,
        // 123, 4567, and +989121234567 as +989, 12, 123, 4567. A single non-word character, such
        // as a dash or space, may sit between the groups.
        Regex IranianPhoneNumbersRegex = new(@"^((0?9)|(\+?989))\d{2}\W?\d{3}\W?\d{4}$");

        // Names are trimmed before every check, so a value of only spaces counts as empty and gets
        // only the empty message, not the Persian-letters one.
        if (string.IsNullOrEmpty(FirstName.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام نباید خالی باشد");
        }
        if (!string.IsNullOrEmpty(FirstName.Trim()) && !PersianLetters.IsMatch(FirstName.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام باید فقط شامل حروف فارسی باشد");
        }
        if (string.IsNullOrEmpty(LastName.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام خانوادگی نباید خالی باشد");
        }
        if (!string.IsNullOrEmpty(LastName.Trim()) && !PersianLetters.IsMatch(LastName.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام خانوادگی باید فقط شامل حروف فارسی باشد");
        }

        if (string.IsNullOrEmpty(this.UserName.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام کاربری نباید خالی باشد");
        }
        // A username of only spaces fails here as well, because it trims to an empty string that
        // the pattern rejects, so it gets both username messages.
        if (!string.IsNullOrEmpty(this.UserName) && !UserNameRegex.IsMatch(this.UserName.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام کاربری باید فقط شامل حروف انگلیسی و یا عدد باشد");
        }


        // The phone number is optional: null or blank skips the check.
        if (!string.IsNullOrEmpty(this.PhoneNumber?.Trim()) && !IranianPhoneNumbersRegex.IsMatch(this.PhoneNumber.Trim()))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("شماره موبایل وارد شده معتبر نمی‌باشد");
        }
        return result;
    }
}
