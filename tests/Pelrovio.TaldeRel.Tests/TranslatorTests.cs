/*
 * The Persian labels: each translator's label for a known value and its empty string for a value
 * it has no arm for, and a user's insert time in the Persian calendar.
 */
using Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
using Pelrovio.TaldeRel.Core.Enumeration.Projects;
using Pelrovio.TaldeRel.Core.Enumeration.Works;
using Pelrovio.TaldeRel.Core.Translators;
using Pelrovio.TaldeRel.Enumeration.Photographers;
using Pelrovio.TaldeRel.Enumeration.Roles;
using Pelrovio.TaldeRel.Enumeration.Users;
using Pelrovio.TaldeRel.Translators.AccessTranslator;
using Pelrovio.TaldeRel.Translators.GenderTranslator;
using Pelrovio.TaldeRel.Translators.SacrificeTranslator;
using Pelrovio.TaldeRel.Translators.WorkTypeTranslator;

namespace Pelrovio.TaldeRel.Tests;

public class TranslatorTests
{
    [Fact]
    public void Translators_give_Persian_labels()
    {
        // Each line pairs one enum value with the exact Persian label its Translate extension
        // returns.
        Assert.Equal("دسترسی به ویرایش پروژه‌ها", AccessEnum.EditProjects.Translate());
        Assert.Equal("خانم", GenderEnum.Female.Translate());
        Assert.Equal("جانباز", SacrificeEnum.Veteran.Translate());
        Assert.Equal("دفاع مقدس", WorksTypeEnum.HolyDefence.Translate());
        Assert.Equal("135 سیاه و سفید", MaterialTypeEnum.BW135.Translate());
        Assert.Equal("رد شده", ProjectStatusEnum.Rejected.Translate());

        // Zero cast to the enum, the None members and the out-of-range 99 each hit no arm and come
        // back as an empty string rather than an exception.
        Assert.Equal(string.Empty, ((AccessEnum)0).Translate());
        Assert.Equal(string.Empty, SacrificeEnum.None.Translate());
        Assert.Equal(string.Empty, WorksTypeEnum.None.Translate());
        Assert.Equal(string.Empty, ((MaterialTypeEnum)99).Translate());
    }

    [Fact]
    public void User_insert_time_reads_in_the_Persian_calendar()
    {
        // 20 March 2024 is the first day of 1403 in the Persian calendar, and the day is padded to
        // two digits.
        Assert.Equal("01 فروردین 1403", new UserDto { InsertTime = new DateTime(2024, 3, 20) }.PersianInsertTime);
        // One day earlier falls on 29 Esfand, the last day of 1402, so the conversion crosses the
        // year boundary.
        Assert.Equal("29 اسفند 1402", new UserDto { InsertTime = new DateTime(2024, 3, 19) }.PersianInsertTime);
    }
}
