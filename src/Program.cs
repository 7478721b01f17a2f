/*
 * Asks a local token service for a token using test credentials, then reads the token out of the
 * reply.
 */
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;
using Pelrovio.TaldeRel.SSO.Services.Tokens;

namespace Pelrovio.TaldeRel;

public static class Program
{
    public static async Task Main()
    {
        var tokenService = new TokenService("http://localhost:5210/");
        var result = await tokenService.GenerateToken(new GenerateTokenDto()
        {
            UserName = "test",
            Password = "PASSWORD_PLACEHOLDER"
        });

        // The ! only silences the compiler's null warning, so a null Data throws here.
        var token = result.Data!.Token;
    }
}
