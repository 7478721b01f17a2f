/*
 * The local Validate rules of collections, projects and works: each rule fails once, and a
 * filled-in DTO passes.
 */
using Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
using Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
using Pelrovio.TaldeRel.Core.Application.Dtos.Works;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;

namespace Pelrovio.TaldeRel.Tests;

public class CoreValidationTests
{
    [Fact]
    public void Collections()
    {
        // A whitespace-only code counts as blank.
        Check.Invalid(new InsertCollectionDto { Code = " " }.Validate(), "کد مجموعه نمی‌تواند خالی باشد");
        Check.Valid(new InsertCollectionDto { Code = "C1" }.Validate());
        // The update DTO keeps the same single code rule; a null code fails like a blank one.
        Check.Invalid(new UpdateCollectionDto().Validate(), "کد مجموعه نمی‌تواند خالی باشد");
        Check.Valid(new UpdateCollectionDto { Code = "C1" }.Validate());
    }

    [Fact]
    public void Projects()
    {
        // An empty WorkIds list fails just as a null title does, so a project needs at least one
        // work.
        Check.Invalid(new InsertProjectDto().Validate(), "عنوان نمی‌تواند خالی باشد", "اثر نمی‌تواند خالی باشد");
        Check.Valid(new InsertProjectDto { Title = "پروژه", WorkIds = { Guid.NewGuid() } }.Validate());
        Check.Invalid(new UpdateProjectDto().Validate(), "عنوان نمی‌تواند خالی باشد", "اثر نمی‌تواند خالی باشد");
        Check.Valid(new UpdateProjectDto { Title = "پروژه", WorkIds = { Guid.NewGuid() } }.Validate());

        // An empty RoleId Guid counts as no role chosen.
        Check.Invalid(new ProjectReferralDto().Validate(), "لطفا یک نقش را جهت ارجاع انتخاب کنید");
        Check.Valid(new ProjectReferralDto { RoleId = Guid.NewGuid() }.Validate());
    }

    [Fact]
    public void Works()
    {
        // A null content gives the work-empty message and a default CollectionId the collection
        // message.
        Check.Invalid(new InsertWorkDto { InsertContentDto = null! }.Validate(), "اثر نمی‌تواند خالی باشد", "مجموعه آثار نمی‌تواند خالی باشد");
        // The content here holds only a file name, which would fail InsertContentDto's own
        // Validate, so the work's Validate checks only that content is present.
        Check.Valid(new InsertWorkDto { CollectionId = Guid.NewGuid(), InsertContentDto = new InsertContentDto { FileName = "a.jpg" } }.Validate());

        // Update needs a code instead of content, besides the collection.
        Check.Invalid(new UpdateWorkDto().Validate(), "کد اثر نمی‌تواند خالی باشد", "مجموعه آثار نمی‌تواند خالی باشد");
        Check.Valid(new UpdateWorkDto { Code = "W1", CollectionId = Guid.NewGuid() }.Validate());
    }
}
