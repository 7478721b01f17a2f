/*
 * Holds a username and an optional password, which may be null.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
public class ValidateUserDto
{
    public string UserName { get; set; } = string.Empty;
    public string? Password { get; set; }
}
