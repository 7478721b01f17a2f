/*
 * The sign-in and user-account calls against the stand-in back end: the token life cycle, and a
 * user's account calls from disabling to a password reset.
 */
using System.Net;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
using Pelrovio.TaldeRel.BasicInformation.Services.Roles;
using Pelrovio.TaldeRel.BasicInformation.Services.Users;
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;
using Pelrovio.TaldeRel.SSO.Services.Tokens;

namespace Pelrovio.TaldeRel.Tests;

public class AccountServiceTests
{
    /// <summary>
    /// The server treats the SSO key call as a fresh random key whatever the user name, so only a
    /// non-empty value can be checked.
    /// </summary>
    [Fact]
    public async Task Token_life_cycle()
    {
        await using var server = await StandIn.Start();
        var service = new TokenService(server.Url);
        Assert.False(string.IsNullOrEmpty((await service.GenerateSSOKey(new GenerateSSOKeyDto { UserName = "ali" })).Data));

        var first = (await service.GenerateToken(new GenerateTokenDto { UserName = "ali" })).Data!;
        // The refresh call looks up the unrevoked token whose refresh token matches and issues a
        // new pair for the same user name, so refreshed.Token differs from first.Token and the
        // first pair stays unrevoked.
        var refreshed = (await service.GenerateRefreshToken(first.RefreshToken)).Data!;
        Assert.NotEqual(first.Token, refreshed.Token);
        // The server answers Unauthorized only when the caller's token is found and marked
        // revoked; a token it never issued also gets an OK answer.
        Check.Valid(await service.CheckTokenRevoked(refreshed.Token));

        // Revoking finds the entry by both the token and the refresh token, so sending a pair from
        // two different issues gives NotFound instead.
        Check.Valid(await service.Revoke(new RevokeTokenDto { Token = refreshed.Token, RefreshToken = refreshed.RefreshToken }));
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CheckTokenRevoked(refreshed.Token)).HttpStatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.GenerateRefreshToken(refreshed.RefreshToken)).HttpStatusCode);
        // Only the revoked pair is marked, so the first token, which the refresh call left as it
        // was, still passes.
        Check.Valid(await service.CheckTokenRevoked(first.Token));
    }

    [Fact]
    public async Task User_account_calls()
    {
        await using var server = await StandIn.Start();
        var users = new UserService(server.Url);
        var roles = new RoleService(server.Url);
        var user = (await users.Insert(new InsertUserDto { UserName = "ali", FirstName = "علی" })).Data!;
        var manager = (await roles.Insert(new InsertRoleDto { Name = "مدیر" })).Data!;
        await roles.Insert(new InsertRoleDto { Name = "کاربر" });

        Check.Valid(await users.Disable(user.Id));
        // Disable and Enable only set the stored user's IsRemoved to true or false after finding
        // the id; an unknown id gives NotFound.
        Assert.True((await users.GetUserById(user.Id)).Data!.IsRemoved);
        Check.Valid(await users.Enable(user.Id));
        Assert.False((await users.ValidateUser(new ValidateUserDto { UserName = "ali" })).Data!.IsRemoved);
        // The server accepts any password here without reading the body, and the reset request
        // only checks that the id exists.
        Check.Valid(await users.ValidatePassword(new InsertUserDto { UserName = "ali" }));
        Check.Valid(await users.ResetPasswordRequest(user.Id));

        // The update copies every posted property onto the stored user, so RoleIds now holds the
        // manager's id; the roles call maps the Bearer token to its user name and returns only
        // roles whose Id is in that list, which leaves one of the two roles.
        await users.Update(new UpdateUserDto { Id = user.Id, FirstName = "علی", RoleIds = { manager.Id } });
        var token = (await new TokenService(server.Url).GenerateToken(new GenerateTokenDto { UserName = "ali" })).Data!.Token;
        Assert.Equal("مدیر", Assert.Single((await users.GetCurrentUserRoles(token)).Data!).Name);

        // Each call stores one change-password token per user name, replacing any earlier one.
        var changePasswordToken = (await users.GenerateChangePasswordToken(new ValidateUserDto { UserName = "ali" })).Data!;
        // A token of "x" differs from the stored one, so only the token message is added; the two
        // passwords agree and add no message.
        var wrongToken = await users.ResetPassword(new ResetPasswordDto { UserName = "ali", ChangePasswordToken = "x", Password = "a1b2c3", RePassword = "a1b2c3" });
        Check.Invalid(wrongToken, "توکن تغییر رمز عبور معتبر نمی‌باشد");
        Check.Valid(await users.ResetPassword(new ResetPasswordDto { UserName = "ali", ChangePasswordToken = changePasswordToken, Password = "a1b2c3", RePassword = "a1b2c3" }));
    }
}
