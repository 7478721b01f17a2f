/*
 * The program against the stand-in token service, and the error paths that every client shares:
 * an unknown id, and a server that does not answer.
 */
using System.Net;
using Pelrovio.TaldeRel.BasicInformation.Services.Photographers;
using Pelrovio.TaldeRel.Core.Services.Works;

namespace Pelrovio.TaldeRel.Tests;

public class ClientErrorTests
{
    [Fact]
    public async Task Program_gets_its_token_from_the_token_service()
    {
        await using var server = await StandIn.Start("http://localhost:5210");

        await Program.Main();
    }

    [Fact]
    public async Task An_unknown_id_gives_NotFound_and_no_data()
    {
        await using var server = await StandIn.Start();

        var result = await new PhotographerService(server.Url).GetItemById(Guid.NewGuid());

        Assert.Equal(HttpStatusCode.NotFound, result.HttpStatusCode);
        Assert.Null(result.Data);
    }

    [Fact]
    public async Task A_server_that_does_not_answer_gives_InternalServerError_and_the_exception_text()
    {
        var result = await new WorkService("http://127.0.0.1:1/").GetItem(Guid.NewGuid());

        Assert.Equal(HttpStatusCode.InternalServerError, result.HttpStatusCode);
        Assert.Contains("refused", Assert.Single(result.Messages));
    }
}
