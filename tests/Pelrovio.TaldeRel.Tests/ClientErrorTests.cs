/*
 * The program against the stand-in token service, and what every client shares: the error paths
 * of an unknown id and a server that does not answer, and a token sent only with its own call.
 */
using System.Net;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.SystemConfigurations;
using Pelrovio.TaldeRel.BasicInformation.Services.Photographers;
using Pelrovio.TaldeRel.BasicInformation.Services.Roles;
using Pelrovio.TaldeRel.BasicInformation.Services.SystemConfigurations;
using Pelrovio.TaldeRel.Core.Services.Projects;
using Pelrovio.TaldeRel.Core.Services.Works;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using Pelrovio.TaldeRel.FileManager.Services.Contents;
using Pelrovio.TaldeRel.Treasury.Services.Documents;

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

    [Fact]
    public async Task A_token_goes_as_Bearer_with_its_own_call_only()
    {
        await using var server = await StandIn.Start();
        var sent = new List<string?>();
        // Each service gets its own HttpClient, but all share the Recorder's list, so sent holds
        // the Authorization header of every request in call order.
        HttpClient Recording() => new(new Recorder(sent)) { BaseAddress = new Uri(server.Url) };
        var roles = new RoleService(server.Url) { _httpClient = Recording() };
        var works = new WorkService(server.Url) { _httpClient = Recording() };
        var documents = new DocumentService(server.Url) { _httpClient = Recording() };
        var projects = new ProjectService(server.Url) { _httpClient = Recording() };
        var configurations = new SystemConfigurationService(server.Url) { _httpClient = Recording() };
        var contents = new ContentService(server.Url) { _httpClient = Recording() };

        // The same service objects run once with token t and once with null, so a header left on a
        // client by the first pass would show up in the second.
        foreach (var token in new[] { "t", null })
        {
            await roles.GetRoleById(Guid.NewGuid(), token);
            await works.GetItem(Guid.NewGuid(), token);
            await documents.GetItemById(Guid.NewGuid(), token);
            // The null-forgiving operator only silences the non-nullable parameter warning; null
            // is still passed.
            await projects.GetItem(Guid.NewGuid(), token!);
            await configurations.Insert(new InsertSystemConfigurationDto { Key = "k" }, token);
            await contents.Insert(new InsertContentDto(), token);
        }

        Assert.Equal(Enumerable.Repeat("Bearer t", 6).Concat(Enumerable.Repeat<string?>(null, 6)), sent);
    }

    private sealed class Recorder(List<string?> sent) : DelegatingHandler(new HttpClientHandler())
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            sent.Add(request.Headers.Authorization?.ToString());
            return base.SendAsync(request, cancellationToken);
        }
    }
}
