/*
 * Stand-in for the back-end web API, its sign-in service and its SMS gateway, which cannot be had
 * here. It answers the routes that the clients in src/ call, keeping every record in memory as the
 * JSON that was sent, with no validation, database or files. Each answer is computed from what was
 * sent: status 200 with a ResponseDto body, or 404 where the id, name or key is unknown.
 */
using System.Net;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
using Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
using Pelrovio.TaldeRel.Core.Translators;
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

namespace TaldeRelServer;

/// <summary>
/// Builds one WebApplication whose handlers share a single Store, and every read or change of it
/// happens under a lock on that Store. The Records pattern lets one set of Insert, Update, Delete,
/// lookup and GetList routes serve each listed controller, with the matched resource name picking
/// the table. Insert gives the record a new Id and InsertTime. Update copies every sent field over
/// the record found by Id. Inserting or updating a collection or project adds a flow entry, and so
/// do Refer and ChangeStatus on a project. GetWorkFlow returns the last Count of those entries,
/// newest first.
/// </summary>
public static class Backend
{
    /// <summary>
    /// The controllers whose records are inserted, updated, deleted, read and listed alike.
    /// </summary>
    private const string Records =
        "{resource:regex(^(Contact|KeepingLocation|Organization|Photographer|Role|User|SystemConfiguration|Collection|Project|Work)$)}";

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var store = new Store();

        app.MapPost($"/{Records}/Insert", async (string resource, HttpRequest request) =>
        {
            var record = JObject.Parse(await Text(request));
            record["Id"] = Guid.NewGuid();
            record["InsertTime"] = DateTime.Now;
            lock (store)
            {
                store.Table(resource).Add(record);
                store.AddFlow(resource, record, (string?)record["Description"]);
            }
            return Ok(record);
        });

        app.MapPut($"/{Records}/Update", async (string resource, HttpRequest request) =>
        {
            var changes = JObject.Parse(await Text(request));
            lock (store)
            {
                var record = store.Find(resource, "Id", (string?)changes["Id"]);
                if (record == null) return Results.NotFound();
                foreach (var field in changes.Properties()) record[field.Name] = field.Value;
                store.AddFlow(resource, record, (string?)record["Description"]);
                return Ok(record);
            }
        });

        app.MapDelete($"/{Records}/Delete/{{id}}", (string resource, string id) =>
        {
            lock (store)
                return store.Find(resource, "Id", id) is { } record && store.Table(resource).Remove(record)
                    ? Json(new ResponseDto())
                    : Results.NotFound();
        });

        app.MapGet($"/{Records}/{{call}}/{{key}}", (string resource, string call, string key) =>
        {
            var field = (resource, call) switch
            {
                ("SystemConfiguration", "GetItem") => "Key",
                ("User", "GetUserByUserName") => "UserName",
                ("Role", "GetRoleByName") => "Name",
                (_, "GetItem" or "GetItemById" or "GetUserById" or "GetRoleById") => "Id",
                _ => null
            };
            lock (store) return Found(field == null ? null : store.Find(resource, field, key));
        });

        app.MapPost($"/{Records}/GetList", async (string resource, HttpRequest request) =>
        {
            var paging = JsonConvert.DeserializeObject<PaginationRequestDto<JObject>>(await Text(request))!;
            lock (store)
            {
                var matched = store.Table(resource).Where(record => Matches(record, paging.Search)).ToList();
                return Json(new PaginatedItemsDto<JObject>
                {
                    Data = matched.Skip((paging.PageIndex - 1) * paging.PageSize).Take(paging.PageSize).ToList(),
                    PageIndex = paging.PageIndex,
                    PageSize = paging.PageSize,
                    Count = matched.Count
                });
            }
        });

        app.MapGet("/SystemConfiguration/GetList", () =>
        {
            lock (store) return Ok(store.Table("SystemConfiguration").ToList());
        });

        app.MapPost("/Token/GenerateToken", async (HttpRequest request) =>
        {
            var generateTokenDto = JsonConvert.DeserializeObject<GenerateTokenDto>(await Text(request));
            lock (store) return Ok(store.Issue(generateTokenDto?.UserName));
        });

        app.MapPost("/Token/GenerateSSOKey", () => Ok(Guid.NewGuid().ToString("N")));

        app.MapGet("/Token/GenerateRefreshToken/{refreshToken}", (string refreshToken) =>
        {
            lock (store)
            {
                var issued = store.Tokens.FirstOrDefault(token => token.Token.RefreshToken == refreshToken && !token.Revoked);
                return issued == null ? Results.Unauthorized() : Ok(store.Issue(issued.UserName));
            }
        });

        app.MapPut("/Token/Revoke", async (HttpRequest request) =>
        {
            var pair = JsonConvert.DeserializeObject<RevokeTokenDto>(await Text(request))!;
            lock (store)
            {
                var issued = store.Tokens.FirstOrDefault(token => token.Token.Token == pair.Token && token.Token.RefreshToken == pair.RefreshToken);
                if (issued == null) return Results.NotFound();
                issued.Revoked = true;
                return Json(new ResponseDto());
            }
        });

        app.MapDelete("/Token/CheckTokenRevoked", (HttpRequest request) =>
        {
            lock (store) return Caller(store, request)?.Revoked == true ? Results.Unauthorized() : Json(new ResponseDto());
        });

        app.MapPost("/User/ValidateUser", async (HttpRequest request) =>
        {
            var validateUserDto = JsonConvert.DeserializeObject<ValidateUserDto>(await Text(request))!;
            lock (store) return Found(store.Find("User", "UserName", validateUserDto.UserName));
        });

        app.MapDelete("/User/{call:regex(^(Disable|Enable)$)}/{id}", (string call, string id) =>
        {
            lock (store)
            {
                var user = store.Find("User", "Id", id);
                if (user == null) return Results.NotFound();
                user["IsRemoved"] = call == "Disable";
                return Json(new ResponseDto());
            }
        });

        app.MapGet("/User/GetCurrentUserRoles", (HttpRequest request) =>
        {
            lock (store)
            {
                if (Caller(store, request) is not { } caller) return Results.Unauthorized();
                if (store.Find("User", "UserName", caller.UserName) is not { } user) return Results.NotFound();
                var roleIds = user["RoleIds"]?.Values<string>().ToList() ?? new List<string?>();
                return Ok(store.Table("Role").Where(role => roleIds.Contains(role["Id"]!.ToString())).ToList());
            }
        });

        app.MapPost("/User/ValidatePassword", () => Json(new ResponseDto()));

        app.MapDelete("/User/ResetPasswordRequest/{id}", (string id) =>
        {
            lock (store) return store.Find("User", "Id", id) == null ? Results.NotFound() : Json(new ResponseDto());
        });

        app.MapPost("/User/GenerateChangePasswordToken", async (HttpRequest request) =>
        {
            var validateUserDto = JsonConvert.DeserializeObject<ValidateUserDto>(await Text(request))!;
            lock (store)
            {
                if (store.Find("User", "UserName", validateUserDto.UserName) == null) return Results.NotFound();
                return Ok(store.ChangePasswordTokens[validateUserDto.UserName] = Guid.NewGuid().ToString("N"));
            }
        });

        app.MapPost("/User/ResetPassword", async (HttpRequest request) =>
        {
            var resetPasswordDto = JsonConvert.DeserializeObject<ResetPasswordDto>(await Text(request))!;
            var result = new ResponseDto();
            lock (store)
            {
                if (store.ChangePasswordTokens.GetValueOrDefault(resetPasswordDto.UserName) != resetPasswordDto.ChangePasswordToken)
                    result.Messages.Add("توکن تغییر رمز عبور معتبر نمی‌باشد");
            }
            if (resetPasswordDto.Password != resetPasswordDto.RePassword)
                result.Messages.Add("رمز عبور و تکرار آن یکسان نیست");
            if (result.Messages.Count > 0)
                result.HttpStatusCode = HttpStatusCode.BadRequest;
            return Json(result);
        });

        app.MapGet("/Collection/{owner:regex(^(Photographer|Owner)$)}HasCollection/{id}", (string owner, string id) =>
        {
            lock (store) return Ok(store.Find("Collection", owner + "Id", id) != null);
        });

        app.MapPost("/{resource:regex(^(Collection|Project)$)}/GetWorkFlow", async (string resource, HttpRequest request) =>
        {
            var asked = JObject.Parse(await Text(request));
            lock (store)
            {
                if (store.Find(resource, "Id", (string?)asked["Id"]) is not { } record) return Results.NotFound();
                return Ok(store.Flows[record["Id"]!.ToString()].AsEnumerable().Reverse().Take((int)asked["Count"]!).ToList());
            }
        });

        IResult ChangeProject(Guid id, string? description, Action<JObject> change)
        {
            lock (store)
            {
                if (store.Find("Project", "Id", id.ToString()) is not { } project) return Results.NotFound();
                change(project);
                store.AddFlow("Project", project, description);
                return Json(new ResponseDto());
            }
        }

        app.MapPut("/Project/Refer", async (HttpRequest request) =>
        {
            var referral = JsonConvert.DeserializeObject<ProjectReferralDto>(await Text(request))!;
            return ChangeProject(referral.Id, referral.Description, project =>
            {
                project["RoleId"] = referral.RoleId;
                project["ReferralDescription"] = referral.Description;
            });
        });

        app.MapPut("/Project/ChangeStatus", async (HttpRequest request) =>
        {
            var changeStatusDto = JsonConvert.DeserializeObject<ChangeStatusDto>(await Text(request))!;
            return ChangeProject(changeStatusDto.Id, changeStatusDto.ProjectStatus.Translate(),
                project => project["ProjectStatus"] = (int)changeStatusDto.ProjectStatus);
        });

        app.MapPost("/Content/Insert", async (HttpRequest request) =>
        {
            var content = JObject.Parse(await Text(request));
            var id = Guid.NewGuid();
            content["Id"] = id;
            lock (store) store.Table("Content").Add(content);
            return Ok($"{request.Scheme}://{request.Host}/Content/{id}/{content["FileName"]}");
        });

        app.MapPost("/Document/Insert", async (HttpRequest request) =>
        {
            var document = JObject.Parse(await Text(request));
            lock (store) store.Table("Document").Add(document);
            return Ok(document["Id"]?.ToString());
        });

        app.MapGet("/Document/GetItemById/{id}", (string id) =>
        {
            lock (store) return Found(store.Find("Document", "Id", id));
        });

        app.MapPost("/Document/GetList", async (HttpRequest request) =>
        {
            var ids = JsonConvert.DeserializeObject<List<string>>(await Text(request)) ?? new List<string>();
            lock (store) return Ok(store.Table("Document").Where(document => ids.Contains(document["Id"]!.ToString())).ToList());
        });

        app.MapPost("/Message/SendMessage", async (HttpRequest request) =>
        {
            var message = JObject.Parse(await Text(request));
            lock (store) store.Table("Message").Add(message);
            return Json(new ResponseDto());
        });

        return app;
    }

    /// <summary>
    /// A record matches when each non-empty search field that the record also has holds the same
    /// value, or, for text, contains it.
    /// </summary>
    private static bool Matches(JObject record, JObject? search)
    {
        return search == null || search.Properties().All(field =>
            IsEmpty(field.Value) || record[field.Name] is not { } value ||
            (field.Value.Type == JTokenType.String
                ? value.Type == JTokenType.String && ((string)value!).Contains((string)field.Value!)
                : JToken.DeepEquals(value, field.Value)));
    }

    private static bool IsEmpty(JToken value)
    {
        return value.Type == JTokenType.Null ||
               value.Type == JTokenType.String && ((string)value! == "" || (string)value! == Guid.Empty.ToString()) ||
               value is JArray { Count: 0 };
    }

    /// <summary>
    /// The issued token that the request's Bearer Authorization header carries, if any.
    /// </summary>
    private static IssuedToken? Caller(Store store, HttpRequest request)
    {
        var token = AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out var header) ? header.Parameter : null;
        return store.Tokens.FirstOrDefault(issued => issued.Token.Token == token);
    }

    private static IResult Found(JObject? record)
    {
        return record == null ? Results.NotFound() : Ok(record);
    }

    private static async Task<string> Text(HttpRequest request)
    {
        return await new StreamReader(request.Body).ReadToEndAsync();
    }

    private static IResult Ok<T>(T data)
    {
        return Json(new ResponseDto<T> { Data = data });
    }

    private static IResult Json(object body)
    {
        return Results.Content(JsonConvert.SerializeObject(body), "application/json");
    }
}
