/*
 * The local Validate rules of the basic-information DTOs: users, roles, contacts, keeping
 * locations, organizations, photographers and imports or exports. Each rule fails once, and a
 * filled-in DTO passes.
 */
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.ImportsExports;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
using Pelrovio.TaldeRel.Enumeration.ImportsExports;

namespace Pelrovio.TaldeRel.Tests;

/// <summary>
/// Each Check.Invalid call compares the whole message array, so a case passes only when Validate
/// returns exactly these messages in this order; adding, removing or reordering a rule in a DTO
/// breaks the matching line here.
/// </summary>
public class BasicInformationValidationTests
{
    [Fact]
    public void Users()
    {
        // A whitespace-only last name counts as blank, and with first name and user name null the
        // three required messages come back; no phone message appears, so a null phone number is
        // not checked on insert.
        Check.Invalid(new InsertUserDto { LastName = "  " }.Validate(),
            "نام نباید خالی باشد", "نام خانوادگی نباید خالی باشد", "نام کاربری نباید خالی باشد");
        // Each field breaks one format rule: Latin letters in the first name, a digit in the last
        // name, an underscore in the user name and a five-digit phone number, giving four messages
        // in field order.
        Check.Invalid(new InsertUserDto { FirstName = "Ali", LastName = "Reza2", UserName = "ali_1", PhoneNumber = "12345" }.Validate(),
            "نام باید فقط شامل حروف فارسی باشد", "نام خانوادگی باید فقط شامل حروف فارسی باشد",
            "نام کاربری باید فقط شامل حروف انگلیسی و یا عدد باشد", "شماره موبایل وارد شده معتبر نمی‌باشد");
        Check.Valid(new InsertUserDto { FirstName = "علی", LastName = "رضایی", UserName = "ali1", PhoneNumber = "09121234567" }.Validate());

        // UpdateUserDto has no user-name rule, so only three format messages appear; the single
        // Latin letter X already fails the Persian-only rule.
        Check.Invalid(new UpdateUserDto { FirstName = "Ali", LastName = "X", PhoneNumber = "abc" }.Validate(),
            "نام باید فقط شامل حروف فارسی باشد", "نام خانوادگی باید فقط شامل حروف فارسی باشد", "شماره موبایل وارد شده معتبر نمی‌باشد");
        // With every field null the update passes, so its name and phone rules run only on values
        // that are present.
        Check.Valid(new UpdateUserDto().Validate());
    }

    [Fact]
    public void Roles()
    {
        Check.Invalid(new InsertRoleDto { Name = " " }.Validate(), "نام نقش نباید خالی باشد");
        Check.Valid(new InsertRoleDto { Name = "مدیر" }.Validate());

        // With Name null both the required-name message and the access-code message appear; AB is
        // rejected while A1 on the valid line below passes.
        Check.Invalid(new UpdateRoleDto { AccessCode = "AB" }.Validate(), "نام نقش نباید خالی باشد", "کد دسترسی نقش معتبر نمی‌باشد");
        Check.Invalid(new UpdateRoleDto { Name = "Admin" }.Validate(), "نام نقش باید فقط شامل حروف فارسی باشد");
        Check.Valid(new UpdateRoleDto { Name = "مدیر", AccessCode = "A1" }.Validate());
    }

    [Fact]
    public void Contacts()
    {
        Check.Invalid(new InsertContactDto { FirstName = " " }.Validate(),
            "نام شخص الزامی است", "نام خانوادگی شخص الزامی است", "نام پدر شخص الزامی است", "کد ملی شخص الزامی است", "کد مالک شخص الزامی است");
        // NationalCode "x" passes here, so contacts check the national code only for presence,
        // unlike photographers below.
        Check.Valid(new InsertContactDto { FirstName = "علی", LastName = "رضایی", FatherName = "حسن", NationalCode = "x", Code = "C1" }.Validate());

        // A default UpdateContactDto carries an empty Guid, which counts as no id and is reported
        // before the other five fields.
        Check.Invalid(new UpdateContactDto().Validate(),
            "شناسه شخص الزامی است", "نام شخص الزامی است", "نام خانوادگی شخص الزامی است", "نام پدر شخص الزامی است", "کد ملی شخص الزامی است", "کد مالک شخص الزامی است");
        Check.Valid(new UpdateContactDto { Id = Guid.NewGuid(), FirstName = "علی", LastName = "رضایی", FatherName = "حسن", NationalCode = "x", Code = "C1" }.Validate());
    }

    [Fact]
    public void KeepingLocations()
    {
        Check.Invalid(new InsertKeepingLocationDto { Title = " " }.Validate(), "نام محل نگهداری نمی‌تواند خالی باشد");
        Check.Valid(new InsertKeepingLocationDto { Title = "انبار" }.Validate());
        Check.Invalid(new UpdateKeepingLocationDto().Validate(), "نام محل نگهداری نمی‌تواند خالی باشد");
        Check.Valid(new UpdateKeepingLocationDto { Title = "انبار" }.Validate());
    }

    [Fact]
    public void Organizations_report_a_blank_code_once()
    {
        Check.Invalid(new InsertOrganizationDto { Email = "a@b" }.Validate(),
            "نام سازمان اجباری است", "کد سازمان اجباری است", "ایمیل سازمان معتبر نمی‌باشد");
        Check.Valid(new InsertOrganizationDto { Title = "سازمان", Code = "O1", Email = "info@example.com" }.Validate());

        Check.Invalid(new UpdateOrganizationDto { Email = "a@b" }.Validate(),
            "نام سازمان اجباری است", "کد سازمان اجباری است", "ایمیل سازمان معتبر نمی‌باشد");
        // Without an email the update passes, so the email is only checked when set.
        Check.Valid(new UpdateOrganizationDto { Title = "سازمان", Code = "O1" }.Validate());
    }

    /// <summary>
    /// Both valid rows pass a weighted mod-11 check: for 0499370899 the first nine digits times 10
    /// down to 2 sum to 266, remainder 2, and 11 - 2 = 9 is the last digit; for 0000000401 the sum
    /// is 12 and remainder 1 is kept as the digit. The failing rows alter the last digit, drop a
    /// digit or put in a letter.
    /// </summary>
    [Theory]
    [InlineData("0499370899", true)]
    [InlineData("0000000401", true)]
    [InlineData("0499370898", false)]
    [InlineData("049937089", false)]
    [InlineData("04993708a9", false)]
    public void Photographer_national_code_follows_the_check_digit(string nationalCode, bool valid)
    {
        var result = new InsertPhotographerDto { FirstName = "علی", LastName = "رضایی", NationalCode = nationalCode }.Validate();

        if (valid)
            Check.Valid(result);
        else
            Check.Invalid(result, "کد ملی عکاس معتبر نمی‌باشد");
    }

    [Fact]
    public void Photographers()
    {
        // With the national code null no national-code message appears; a three-digit mobile and
        // the dashed landline both fail on insert.
        Check.Invalid(new InsertPhotographerDto { PhoneNumber = "123", TelNumber = "021-12345678" }.Validate(),
            "نام عکاس الزامی است", "نام خانوادگی عکاس الزامی است", "شماره تماس عکاس معتبر نمی‌باشد", "شماره ثابت عکاس معتبر نمی‌باشد");
        Check.Valid(new InsertPhotographerDto { FirstName = "علی", LastName = "رضایی", PhoneNumber = "09121234567", TelNumber = "02112345678" }.Validate());

        Check.Invalid(new UpdatePhotographerDto { NationalCode = "0499370898", PhoneNumber = "123", TelNumber = "02112345678" }.Validate(),
            "نام عکاس الزامی است", "نام خانوادگی عکاس الزامی است", "کد ملی عکاس معتبر نمی‌باشد",
            "شماره تماس عکاس معتبر نمی‌باشد", "شماره ثابت عکاس معتبر نمی‌باشد");
        // The same dashed landline that fails on insert passes here, so the insert and update DTOs
        // keep different landline rules.
        Check.Valid(new UpdatePhotographerDto { FirstName = "علی", LastName = "رضایی", NationalCode = "0499370899", TelNumber = "021-12345678" }.Validate());

        Check.Invalid(new InsertCareerRecordDto().Validate(), "عنوان شغلی اجباری است");
        Check.Valid(new InsertCareerRecordDto { Title = "عکاس" }.Validate());
    }

    [Fact]
    public void ImportsExports()
    {
        // Default enum values count as not chosen, giving both selection messages.
        Check.Invalid(new InsertImportExportDto().Validate(), "انتخاب نوع عملیات الزامی است", "انتخاب بخش الزامی است");
        // An import with no file reports it, while the export on the next case passes without one.
        Check.Invalid(new InsertImportExportDto { ImportExportType = ImportExportTypeEnum.Import, Source = SourceEnum.Works }.Validate(),
            "انتخاب فایل الزامی است");
        Check.Valid(new InsertImportExportDto { ImportExportType = ImportExportTypeEnum.Export, Source = SourceEnum.Works }.Validate());
    }
}
