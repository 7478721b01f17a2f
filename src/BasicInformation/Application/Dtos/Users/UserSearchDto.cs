/*
 * Adds user-specific filters to the shared search fields. Single-value fields sit beside list
 * forms, such as UserName and UserNames, and all are optional.
 */
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos._shared;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
public class UserSearchDto: SearchDto
{
    public string? FullName { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public bool? PasswordChangeRequired { get; set; }
    public string? UserName { get; set; }
    public List<string>? UserNames { get; set; }
    public string? NationalCode { get; set; }
    public List<string>? NationalCodes { get; set; }
    public string? PhoneNumber { get; set; }
    public List<string>? PhoneNumbers { get; set; }
}
