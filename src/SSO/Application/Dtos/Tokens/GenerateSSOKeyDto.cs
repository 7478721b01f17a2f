/*
 * User name and password posted to request an SSO key; either one may be null.
 */
namespace Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

public class GenerateSSOKeyDto
{
    public string? UserName { get; set; }
    public string? Password { get; set; }
}
