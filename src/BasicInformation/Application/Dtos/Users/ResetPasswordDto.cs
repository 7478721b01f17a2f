/*
 * Carries a reset token and a username together with the new password, entered twice.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
public class ResetPasswordDto
{
    public string ChangePasswordToken { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string RePassword { get; set; } = string.Empty;
}
