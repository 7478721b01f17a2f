/*
 * An issued token with its refresh token, an id and a time; the strings default to empty.
 */
namespace Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

public class TokenDto
{
    public Guid Id { get; set; }
    public string Token { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
    public DateTime DateTime { get; set; }
}
