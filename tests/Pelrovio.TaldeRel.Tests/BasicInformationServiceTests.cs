/*
 * The basic-information clients against the stand-in back end, as a caller would use them: insert
 * two records, list them a page at a time and by one search field, get one, update it and delete
 * it, where the client has these calls.
 */
using System.Net;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Contacts;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Organizations;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Roles;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.SystemConfigurations;
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
using Pelrovio.TaldeRel.BasicInformation.Services.Contacts;
using Pelrovio.TaldeRel.BasicInformation.Services.KeepingLocations;
using Pelrovio.TaldeRel.BasicInformation.Services.Organizations;
using Pelrovio.TaldeRel.BasicInformation.Services.Photographers;
using Pelrovio.TaldeRel.BasicInformation.Services.Roles;
using Pelrovio.TaldeRel.BasicInformation.Services.SystemConfigurations;
using Pelrovio.TaldeRel.BasicInformation.Services.Users;

namespace Pelrovio.TaldeRel.Tests;

public class BasicInformationServiceTests
{
    /// <summary>
    /// Each test inserts two records and then expects a total of 2, which holds only while the
    /// server holds no other records of that kind.
    /// </summary>
    [Fact]
    public async Task Contacts()
    {
        await using var server = await StandIn.Start();
        var service = new ContactService(server.Url);
        Check.Valid(await service.Insert(new InsertContactDto { FirstName = "علی", Code = "C1" }));
        Check.Valid(await service.Insert(new InsertContactDto { FirstName = "مریم", Code = "C2" }));

        // The server skips (2 - 1) × 1 = 1 record and takes 1, and Count is every match, 2;
        // records stay in insert order, so page 2 holds the second insert.
        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("مریم", second.FirstName);
        // Text search fields match by substring and empty or null ones are skipped, so "C1" picks
        // one record here, though it would also pick a "C10".
        Assert.Equal("علی", Assert.Single((await service.GetList(new() { Search = new() { Code = "C1" } })).Data!).FirstName);
        Assert.Equal("C2", (await service.GetItemById(second.Id)).Data!.Code);

        // Every property present in the posted JSON replaces the stored one, so only FirstName is
        // asserted afterwards.
        Check.Valid(await service.Update(new UpdateContactDto { Id = second.Id, FirstName = "زهرا" }));
        Assert.Equal("زهرا", (await service.GetItemById(second.Id)).Data!.FirstName);
        Check.Valid(await service.Delete(second.Id));
        // Once the record is removed, the lookup by Id finds nothing and the server answers 404,
        // which the client reports as its status.
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItemById(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task KeepingLocations()
    {
        await using var server = await StandIn.Start();
        var service = new KeepingLocationService(server.Url);
        Check.Valid(await service.Insert(new InsertKeepingLocationDto { Title = "انبار یک", PhoneNumber = "021" }));
        Check.Valid(await service.Insert(new InsertKeepingLocationDto { Title = "انبار دو", PhoneNumber = "031" }));

        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("انبار دو", second.Title);
        // "یک" is found inside "انبار یک" but not inside "انبار دو", so a single location matches.
        Assert.Equal("021", Assert.Single((await service.GetList(new() { Search = new() { Title = "یک" } })).Data!).PhoneNumber);
        // GetItem on this controller looks the record up by its Id, the same as GetItemById on the
        // others.
        Assert.Equal("031", (await service.GetItem(second.Id)).Data!.PhoneNumber);

        Check.Valid(await service.Update(new UpdateKeepingLocationDto { Id = second.Id, Title = "انبار سه" }));
        Assert.Equal("انبار سه", (await service.GetItem(second.Id)).Data!.Title);
        Check.Valid(await service.Delete(second.Id));
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItem(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task Organizations()
    {
        await using var server = await StandIn.Start();
        var service = new OrganizationService(server.Url);
        Check.Valid(await service.Insert(new InsertOrganizationDto { Title = "موزه", Code = "O1" }));
        Check.Valid(await service.Insert(new InsertOrganizationDto { Title = "آرشیو", Code = "O2" }));

        // An empty search object has only empty fields, which matching skips, so both records
        // still count.
        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1, Search = new() });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("آرشیو", second.Title);
        // "موزه" matches as a substring of the first title only.
        Assert.Equal("O1", Assert.Single((await service.GetList(new() { Search = new() { Title = "موزه" } })).Data!).Code);
        Assert.Equal("O2", (await service.GetItemById(second.Id)).Data!.Code);

        Check.Valid(await service.Update(new UpdateOrganizationDto { Id = second.Id, Title = "کتابخانه", Code = "O2" }));
        Assert.Equal("کتابخانه", (await service.GetItemById(second.Id)).Data!.Title);
        Check.Valid(await service.Delete(second.Id));
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItemById(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task Photographers()
    {
        await using var server = await StandIn.Start();
        var service = new PhotographerService(server.Url);
        Check.Valid(await service.Insert(new InsertPhotographerDto { FirstName = "علی", LastName = "رضایی", Code = "P1" }));
        Check.Valid(await service.Insert(new InsertPhotographerDto { FirstName = "مریم", LastName = "احمدی", Code = "P2", IsDead = true }));

        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        var second = Assert.Single(page.Data!);
        Assert.Equal("مریم", second.FirstName);
        // A bool field is compared whole rather than by substring, so true matches only P2; a
        // record with no IsDead property at all would also pass, since fields a record lacks are
        // skipped.
        Assert.Equal("P2", Assert.Single((await service.GetList(new() { Search = new() { IsDead = true } })).Data!).Code);
        Assert.Equal("احمدی", (await service.GetItemById(second.Id)).Data!.LastName);

        Check.Valid(await service.Update(new UpdatePhotographerDto { Id = second.Id, FirstName = "زهرا", LastName = "احمدی" }));
        Assert.Equal("زهرا", (await service.GetItemById(second.Id)).Data!.FirstName);
        Check.Valid(await service.Delete(second.Id));
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetItemById(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task Roles()
    {
        await using var server = await StandIn.Start();
        var service = new RoleService(server.Url);
        // Insert answers with the stored record, including the Id the server gave it, which later
        // calls use.
        var first = (await service.Insert(new InsertRoleDto { Name = "مدیر", AccessCode = "1" })).Data!;
        var second = (await service.Insert(new InsertRoleDto { Name = "کاربر", AccessCode = "2" })).Data!;

        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        Assert.Equal(second.Id, Assert.Single(page.Data!).Id);
        Assert.Equal(first.Id, Assert.Single((await service.GetList(new() { Search = new() { Name = "مدیر" } })).Data!).Id);
        Assert.Equal("کاربر", (await service.GetRoleById(second.Id)).Data!.Name);
        // GetRoleByName compares the Name field for exact equality, not by substring, and takes
        // the first match in insert order.
        Assert.Equal(first.Id, (await service.GetRoleByName("مدیر")).Data!.Id);

        // Update answers with the record after the merge, so the new name comes straight back.
        Assert.Equal("ناظر", (await service.Update(new UpdateRoleDto { Id = second.Id, Name = "ناظر" })).Data!.Name);
        Check.Valid(await service.Delete(second.Id));
        Assert.Equal(HttpStatusCode.NotFound, (await service.GetRoleById(second.Id)).HttpStatusCode);
    }

    [Fact]
    public async Task Users()
    {
        await using var server = await StandIn.Start();
        var service = new UserService(server.Url);
        var first = (await service.Insert(new InsertUserDto { UserName = "ali", FirstName = "علی" })).Data!;
        var second = (await service.Insert(new InsertUserDto { UserName = "maryam", FirstName = "مریم" })).Data!;

        var page = await service.GetList(new() { PageIndex = 2, PageSize = 1 });
        Assert.Equal(2, page.Count);
        Assert.Equal(second.Id, Assert.Single(page.Data!).Id);
        // "ali" is not inside "maryam", so the substring search yields only the first user.
        Assert.Equal(first.Id, Assert.Single((await service.GetList(new() { Search = new() { UserName = "ali" } })).Data!).Id);
        Assert.Equal("مریم", (await service.GetUserById(second.Id)).Data!.FirstName);
        Assert.Equal(first.Id, (await service.GetUserByUserName("ali")).Data!.Id);

        Assert.Equal("زهرا", (await service.Update(new UpdateUserDto { Id = second.Id, FirstName = "زهرا" })).Data!.FirstName);
        // The lookup by "maryam" works only because the update left the stored UserName unchanged.
        Assert.Equal("زهرا", (await service.GetUserByUserName("maryam")).Data!.FirstName);
    }

    [Fact]
    public async Task SystemConfigurations()
    {
        await using var server = await StandIn.Start();
        var service = new SystemConfigurationService(server.Url);
        Check.Valid(await service.Insert(new InsertSystemConfigurationDto { Key = "Title", Value = "آرشیو" }));
        Check.Valid(await service.Insert(new InsertSystemConfigurationDto { Key = "PageSize", Value = "20" }));

        // This list call takes no paging or search and returns the whole table in insert order.
        Assert.Equal(new[] { "Title", "PageSize" }, (await service.GetList()).Data!.Select(item => item.Key));
        // Configurations are looked up by their Key rather than an Id.
        Assert.Equal("20", (await service.GetItem("PageSize")).Data!.Value);
    }
}
