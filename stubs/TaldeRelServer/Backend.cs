/*
 * Stand-in for the back-end web API, its sign-in service and its SMS gateway, which cannot be had
 * here. It answers the routes that the clients in src/ call, keeping every record in memory as the
 * JSON that was sent, with no validation, database or files. Each answer is computed from what was
 * sent: status 200 with a ResponseDto body, or 404 where the id, name or key is unknown.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pelrovio.Library.Dtos.Pagination;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

namespace TaldeRelServer;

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
            lock (store) store.Table(resource).Add(record);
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
                return Ok(record);
            }
        });

        app.MapDelete($"/{Records}/Delete/{{id}}", (string resource, string id) =>
        {
            lock (store)
                return store.Table(resource).Remove(store.Find(resource, "Id", id)!) ? Json(new ResponseDto()) : Results.NotFound();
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
            lock (store)
                return field != null && store.Find(resource, field, key) is { } record ? Ok(record) : Results.NotFound();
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
