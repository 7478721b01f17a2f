/*
 * Starts the stand-in back end inside the test run, by default on a free loopback port, and stops
 * it when disposed.
 */
using Microsoft.AspNetCore.Builder;
using TaldeRelServer;

namespace Pelrovio.TaldeRel.Tests;

internal sealed class StandIn : IAsyncDisposable
{
    private readonly WebApplication _app;

    private StandIn(WebApplication app)
    {
        _app = app;
    }

    public string Url => _app.Urls.First() + "/";

    public static async Task<StandIn> Start(string url = "http://127.0.0.1:0")
    {
        var app = Backend.Create(new[] { "--urls", url, "--Logging:LogLevel:Default", "Warning" });
        await app.StartAsync();
        return new StandIn(app);
    }

    public async ValueTask DisposeAsync()
    {
        await _app.StopAsync();
        await _app.DisposeAsync();
    }
}
