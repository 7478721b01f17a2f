/*
 * Token request fields, all optional: user name, SSO key, password, current token and role id.
 */
namespace Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

public class GenerateTokenDto
{
    public string? UserName { get; set; }
    public string? SSOKey { get; set; }

    public string? Password { get; set; }

    public string? CurrentToken { get; set; }
    public Guid? RoleId { get; set; }
}
