/*
 * Maps each access right to the Persian text shown for it. The rights are grouped by area, such as
 * users, roles, photographers, persons, organizations, keeping locations, works collections,
 * projects and works, mostly as manage and observe pairs.
 */
using Pelrovio.TaldeRel.Enumeration.Roles;

namespace Pelrovio.TaldeRel.Translators.AccessTranslator;

public static class AccessTranslator
{
    public static string Translate(this AccessEnum access)
    {
        // Each new AccessEnum member needs its own arm here. Without one it falls to the discard
        // and shows as an empty string, with no error raised. Projects alone has a third right,
        // for editing.
        return access switch
        {
            AccessEnum.Users => "لیست کاربران",
            AccessEnum.ManageUsers => "مدیریت کاربران",
            AccessEnum.ObserveUsers => "مشاهده کاربران",

            AccessEnum.ManageRoles => "مدیریت نقش‌ها",
            AccessEnum.ObserveRoles => "مشاهده نقش‌ها",

            AccessEnum.ManageSystemSettings => "مدیریت تنظیمات سیستم",

            AccessEnum.ManagePhotographers => "مدیریت عکاسان",
            AccessEnum.ObservePhotographers => "مشاهده عکاسان",

            AccessEnum.ManagePersons => "مدیریت اشخاص",
            AccessEnum.ObservePersons => "مشاهده اشخاص",

            AccessEnum.ManageOrganization => "مدیریت سازمان‌ها",
            AccessEnum.ObserveOrganization => "مشاهده سازمان‌ها",

            AccessEnum.ManageKeepingLocations => "مدیریت محل نگهداری آثار",
            AccessEnum.ObserveKeepingLocations => "مشاهده محل نگهداری آثار",

            AccessEnum.ManageWorksCollection => "مدیریت مجموعه آثار",
            AccessEnum.ObserveWorksCollection => "مشاهده مجموعه آثار",

            AccessEnum.ManageProjects => "مدیریت پروژه‌ها",
            AccessEnum.ObserveProjects => "مشاهده پروژه‌ها",
            AccessEnum.EditProjects => "دسترسی به ویرایش پروژه‌ها",

            AccessEnum.ObserveWorks => "مشاهده آثار",
            _ => string.Empty
        };
    }
}
