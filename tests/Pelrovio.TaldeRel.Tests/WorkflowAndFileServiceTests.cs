/*
 * The collection and project workflows, the has-collection checks, and the content, document and
 * message clients against the stand-in back end.
 */
using Microsoft.Extensions.Configuration;
using Pelrovio.TaldeRel.Application.Dtos._Shared;
using Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
using Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
using Pelrovio.TaldeRel.Core.Enumeration.Projects;
using Pelrovio.TaldeRel.Core.Services.Collections;
using Pelrovio.TaldeRel.Core.Services.Projects;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using Pelrovio.TaldeRel.FileManager.Services.Contents;
using Pelrovio.TaldeRel.NotificationCenter.Application.Dtos;
using Pelrovio.TaldeRel.NotificationCenter.Services.Messages;
using Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents;
using Pelrovio.TaldeRel.Treasury.Services.Documents;

namespace Pelrovio.TaldeRel.Tests;

public class WorkflowAndFileServiceTests
{
    [Fact]
    public async Task Collection_workflow_and_has_collection_checks()
    {
        await using var server = await StandIn.Start();
        var service = new CollectionService(server.Url);
        var photographerId = Guid.NewGuid();
        var ownerId = Guid.NewGuid();
        // The collection gets both a photographer and an owner so each has-collection check has an
        // id to find.
        await service.Insert(new InsertCollectionDto { Code = "A1", PhotographerId = photographerId, OwnerId = ownerId });
        // The default list request returns the single collection, whose id is used for every call
        // below.
        var id = Assert.Single((await service.GetList(new())).Data!).Id;
        // After the insert and this update the workflow holds two entries, as the next line
        // checks.
        await service.Update(new UpdateCollectionDto { Id = id, Code = "A2", PhotographerId = photographerId, OwnerId = ownerId });

        // Count is an upper limit: asking for 5 returns the two that exist and asking for 1
        // returns one.
        Assert.Equal(2, (await service.GetWorkFlow(new WorkFlowRequestDto { Id = id, Count = 5 })).Data!.Count);
        Assert.Single((await service.GetWorkFlow(new WorkFlowRequestDto { Id = id, Count = 1 })).Data!);
        Assert.True((await service.PhotographerHasCollection(photographerId)).Data);
        Assert.True((await service.OwnerHasCollection(ownerId)).Data);
        // The owner's id is not matched as a photographer, so the two checks look at separate
        // fields.
        Assert.False((await service.PhotographerHasCollection(ownerId)).Data);
    }

    [Fact]
    public async Task Project_workflow()
    {
        await using var server = await StandIn.Start();
        var service = new ProjectService(server.Url);
        await service.Insert(new InsertProjectDto { Title = "جنگ", Description = "ثبت" });
        var id = Assert.Single((await service.GetList(new())).Data!).Id;
        var roleId = Guid.NewGuid();
        // Refer stores the role id and the referral text on the project, as read back below.
        Check.Valid(await service.Refer(new ProjectReferralDto { Id = id, RoleId = roleId, Description = "بررسی شود" }));
        Check.Valid(await service.ChangeStatus(new ChangeStatusDto { Id = id, ProjectStatus = ProjectStatusEnum.Accepted }));

        var project = (await service.GetItem(id)).Data!;
        Assert.Equal(roleId, project.RoleId);
        Assert.Equal("بررسی شود", project.ReferralDescription);
        // Count 2 gives the two newest entries, latest first: the one from ChangeStatus and then
        // the one from Refer.
        var flow = (await service.GetWorkFlow(new ProjectFlowRequestDto { Id = id, Count = 2 })).Data!;
        Assert.Equal(new[] { "تایید شده", "بررسی شود" }, flow.Select(entry => entry.Description));
    }

    [Fact]
    public async Task Content_insert_returns_its_url()
    {
        await using var server = await StandIn.Start();

        var result = await new ContentService(server.Url).Insert(new InsertContentDto { Src = new byte[] { 1 }, FileName = "a.png" });

        Assert.StartsWith(server.Url + "Content/", result.Data);
        Assert.EndsWith("/a.png", result.Data);
    }

    [Fact]
    public async Task Documents_insert_get_and_list()
    {
        await using var server = await StandIn.Start();
        var service = new DocumentService(server.Url);
        var first = new InsertDocumentDto { Id = Guid.NewGuid(), Alt = "سند", FileName = "a.pdf" };
        var second = new InsertDocumentDto { Id = Guid.NewGuid(), Alt = "نامه", FileName = "b.pdf" };

        // Insert answers with the document's own id as a string.
        Assert.Equal(first.Id.ToString(), (await service.Insert(first)).Data);
        await service.Insert(second);
        // A third document with only an id makes the list call below prove it filters by the ids
        // it is given.
        await service.Insert(new InsertDocumentDto { Id = Guid.NewGuid() });

        Assert.Equal("نامه", (await service.GetItemById(second.Id)).Data!.Alt);
        // The two alts come back in insert order, which is also the order of the ids passed.
        Assert.Equal(new[] { "سند", "نامه" }, (await service.GetList(new List<Guid> { first.Id, second.Id })).Data!.Select(document => document.Alt));
    }

    [Fact]
    public async Task Message_is_sent_through_the_configured_gateway()
    {
        await using var server = await StandIn.Start();
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["BaseURLs:Gateway"] = server.Url })
            .Build();

        var result = await new MessageService(configuration).SendMessage(new SendMessageRequestDto { Value = "کد: 1234", PhoneNumbers = { "09121234567" } }, "token");

        Check.Valid(result);
    }
}
