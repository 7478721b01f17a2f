/*
 * The stand-in back end's memory: the records of each controller in insert order, the flow entries
 * of each collection and project, the tokens it issued with the user name each went to, and the
 * change-password token issued for each user name.
 */
using Newtonsoft.Json.Linq;
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

namespace TaldeRelServer;

internal class Store
{
    private readonly Dictionary<string, List<JObject>> _tables = new();

    public Dictionary<string, List<JObject>> Flows { get; } = new();

    public List<IssuedToken> Tokens { get; } = new();

    public Dictionary<string, string> ChangePasswordTokens { get; } = new();

    public List<JObject> Table(string name)
    {
        return _tables.TryGetValue(name, out var table) ? table : _tables[name] = new List<JObject>();
    }

    public JObject? Find(string table, string field, string? value)
    {
        return Table(table).FirstOrDefault(record => record[field]?.ToString() == value);
    }

    public TokenDto Issue(string? userName)
    {
        var token = new TokenDto
        {
            Id = Guid.NewGuid(),
            Token = Guid.NewGuid().ToString("N"),
            RefreshToken = Guid.NewGuid().ToString("N"),
            DateTime = DateTime.Now
        };
        Tokens.Add(new IssuedToken(token, userName));
        return token;
    }

    /// <summary>
    /// Records a flow entry for a collection or a project; other records keep no flow.
    /// </summary>
    public void AddFlow(string table, JObject record, string? description)
    {
        if (table is not ("Collection" or "Project")) return;
        var id = record["Id"]!.ToString();
        if (!Flows.ContainsKey(id)) Flows[id] = new List<JObject>();
        Flows[id].Add(new JObject { ["Id"] = Guid.NewGuid(), ["Description"] = description, ["InsertTime"] = DateTime.Now });
    }
}

internal record IssuedToken(TokenDto Token, string? UserName)
{
    public bool Revoked { get; set; }
}
