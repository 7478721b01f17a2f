/*
 * Token and refresh token sent for revocation; both start as empty strings, not null.
 */
namespace Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

public class RevokeTokenDto
{
    public string Token { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
}
