/*
 * The collection, project and work clients against the stand-in back end: insert two records,
 * list them a page at a time and by one search field, get one, update it and delete it.
 */
using System.Net;
using Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
using Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
using Pelrovio.TaldeRel.Core.Application.Dtos.Works;
using Pelrovio.TaldeRel.Core.Services.Collections;
using Pelrovio.TaldeRel.Core.Services.Projects;
using Pelrovio.TaldeRel.Core.Services.Works;

namespace Pelrovio.TaldeRel.Tests;

public class CoreServiceTests
{
    [Fact]
    public async Task Collections()
    {
        await using var server = await StandIn.Start();
        var service = new CollectionService(server.Url);
        var photographerId = Guid.NewGuid();
        // The second collection below has no photographer, which is what lets the photographer
        // search pick out this one alone.
        Check.Valid(await service.Insert(new InsertCollectionDto { Code = "A1", PhotographerId = photographerId }));
        Check.Valid(await service.Insert(new InsertCollectionDto { Code = "A2", Description = "نگاتیو" }));

        // Page 2 with size 1 holds the second insert, so pages count from 1 in insert order, and
        // Count reports the total of 2 rather than the page's length.
        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("A2", second.Code);
        // Only A1 has a photographer id, so the search by that field must return it alone.
        Assert.Equal("A1", Assert.Single((await service.GetList(new() { Search = new() { PhotographerId = photographerId } })).Data!).Code);
        Assert.Equal("نگاتیو", (await service.GetItem(second.Id)).Data!.Description);

        // The update sends only Id and Code, and the read-back shows the new code stored under the
        // same id.
        Check.Valid(await service.Update(new UpdateCollectionDto { Id = second.Id, Code = "A3" }));
        Assert.Equal("A3", (await service.GetItem(second.Id)).Data!.Code);
        Check.Valid(await service.Delete(second.Id));
        // After Delete the same id gives NotFound instead of an item.
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItem(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task Projects()
    {
        await using var server = await StandIn.Start();
        var service = new ProjectService(server.Url);
        // WorkIds = { ... } adds to the list the DTO already creates, so WorkIds must be non-null
        // by default.
        Check.Valid(await service.Insert(new InsertProjectDto { Title = "جنگ", WorkIds = { Guid.NewGuid() } }));
        Check.Valid(await service.Insert(new InsertProjectDto { Title = "طبیعت", Description = "کوه" }));

        // As with collections, page 2 of size 1 is the second insert and Count stays at the total.
        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("طبیعت", second.Title);
        // Searching by the first title returns one project, not both.
        Assert.Single((await service.GetList(new() { Search = new() { Title = "جنگ" } })).Data!);
        Assert.Equal("کوه", (await service.GetItem(second.Id)).Data!.Description);

        Check.Valid(await service.Update(new UpdateProjectDto { Id = second.Id, Title = "دریا" }));
        Assert.Equal("دریا", (await service.GetItem(second.Id)).Data!.Title);
        // Deletion is checked by reading the id back, which must give NotFound.
        Check.Valid(await service.Delete(second.Id));
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItem(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task Works()
    {
        await using var server = await StandIn.Start();
        var service = new WorkService(server.Url);
        // The two locations differ so the location search can pick one work out of the two.
        Check.Valid(await service.Insert(new InsertWorkDto { Code = "W1", Location = "تهران" }));
        Check.Valid(await service.Insert(new InsertWorkDto { Code = "W2", Location = "شیراز" }));

        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("W2", second.Code);
        Assert.Equal("W1", Assert.Single((await service.GetList(new() { Search = new() { Location = "تهران" } })).Data!).Code);
        Assert.Equal("شیراز", (await service.GetItem(second.Id)).Data!.Location);

        // Only the code changes; the item keeps its id, checked through GetItem right after.
        Check.Valid(await service.Update(new UpdateWorkDto { Id = second.Id, Code = "W3" }));
        Assert.Equal("W3", (await service.GetItem(second.Id)).Data!.Code);
        Check.Valid(await service.Delete(second.Id));
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItem(second.Id)).HttpStatusCode);
    }
}
