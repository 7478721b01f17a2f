/*
 * Lists the user access rights, mostly as pairs that let a user observe or manage one area: users,
 * roles, photographers, persons, organizations, keeping locations, work collections and projects.
 * It also covers system settings, project editing and observing works.
 */
namespace Pelrovio.TaldeRel.Enumeration.Roles;

/// <summary>
/// Every member carries an explicit number from 1 to 20, so a value kept as an integer keeps its
/// meaning only while these numbers stay fixed. No member is zero, so an unset AccessEnum matches
/// no right. The values are not bit flags: 1 | 2 gives 3, which is ManageUsers.
/// </summary>
public enum AccessEnum
{
    /// <summary>
    /// کاربران
    /// </summary>
    Users = 1,
    /// <summary>
    /// مشاهده کاربران
    /// </summary>
    ObserveUsers = 2,
    /// <summary>
    /// مدیریت کاربران
    /// </summary>
    ManageUsers = 3,
    /// <summary>
    /// مشاهده نقش‌ها
    /// </summary>
    ObserveRoles = 4,
    /// <summary>
    /// مدیریت نقش‌ها
    /// </summary>
    ManageRoles = 5,
    /// <summary>
    /// مدیریت تنظیمات سامانه
    /// </summary>
    ManageSystemSettings = 6,
    /// <summary>
    /// مشاهده عکاسان
    /// </summary>
    ObservePhotographers = 7,
    /// <summary>
    /// مدیریت عکاسان
    /// </summary>
    ManagePhotographers = 8,
    /// <summary>
    /// مشاهده اشخاص
    /// </summary>
    ObservePersons = 9,
    /// <summary>
    /// مدیریت اشخاص
    /// </summary>
    ManagePersons = 10,
    /// <summary>
    /// مشاهده سازمان
    /// </summary>
    ObserveOrganization = 11,
    /// <summary>
    /// مدیریت سازمان
    /// </summary>
    ManageOrganization = 12,
    /// <summary>
    /// مشاهده محل‌های نگهداری
    /// </summary>
    ObserveKeepingLocations = 13,
    /// <summary>
    /// مدیریت محل‌های نگهداری
    /// </summary>
    ManageKeepingLocations = 14,
    /// <summary>
    /// مشاهده کلکسیون آثار
    /// </summary>
    ObserveWorksCollection = 15,
    /// <summary>
    /// مدیریت کلکسیون آثار
    /// </summary>
    ManageWorksCollection = 16,
    /// <summary>
    /// مشاهده مجموعه‌ها
    /// </summary>
    ObserveProjects = 17,
    /// <summary>
    /// مدیریت مجموعه‌ها
    /// </summary>
    ManageProjects = 18,
    /// <summary>
    /// ویرایش مجموعه
    /// </summary>
    EditProjects = 19,
    /// <summary>
    /// مشاهده آثار
    /// </summary>
    ObserveWorks=20
}
