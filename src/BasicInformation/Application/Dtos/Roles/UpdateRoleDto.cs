/*
 * Carries the fields for changing a role and checks them: Validate runs every rule, adds a Persian
 * message for each failure and turns the status from OK to BadRequest on any failure, so all
 * problems come back together.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;
using System.Text.RegularExpressions;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;

public class UpdateRoleDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string AccessCode { get; set; } = string.Empty;

    public ResponseDto Validate()
    {
        ResponseDto result = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };

        // Anchored at both ends and limited to Persian letters and whitespace, so a name with any
        // Latin letter or digit fails.
        Regex persianLettersRegex = new Regex(@"^[ آابپتثجچحخدذرزژسشصضطظعغفقکگلمنوهیئ\s]+$");
        // Unanchored, so AccessCode passes if it contains any digit: "A1" passes, "AB" fails.
        Regex digitsRegex = new Regex(@"\d+");

        if (string.IsNullOrEmpty(Name))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام نقش نباید خالی باشد");
        }

        if (!string.IsNullOrEmpty(Name) && !persianLettersRegex.IsMatch(Name))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("نام نقش باید فقط شامل حروف فارسی باشد");
        }

        if (!string.IsNullOrEmpty(AccessCode) && !digitsRegex.IsMatch(AccessCode))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("کد دسترسی نقش معتبر نمی‌باشد");
        }

        return result;
    }
}
