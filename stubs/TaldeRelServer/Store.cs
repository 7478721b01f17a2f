/*
 * The stand-in back end's memory: the records of each controller in insert order, and the tokens
 * it issued with the user name each went to.
 */
using Newtonsoft.Json.Linq;
using Pelrovio.TaldeRel.SSO.Application.Dtos.Tokens;

namespace TaldeRelServer;

internal class Store
{
    private readonly Dictionary<string, List<JObject>> _tables = new();

    public List<(TokenDto Token, string? UserName)> Tokens { get; } = new();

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
        Tokens.Add((token, userName));
        return token;
    }
}
