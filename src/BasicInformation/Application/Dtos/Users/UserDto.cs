/*
 * Read model of a user as returned by the service: identity fields, role names, lockout and
 * failed-access counters, and a Persian-calendar rendering of the insert time.
 */
using MD.PersianDateTime.Standard;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Users;
public class UserDto
{
    public Guid Id { get; set; }
    public bool IsRemoved { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string NationalCode { get; set; } = string.Empty;
    public string? ProfilePhoto { get; set; }
    public string UserName { get; set; } = string.Empty;
    public string NormalizedUserName { get; set; } = string.Empty;
    public bool PasswordChangeRequired { get; set; }
    public string? PhoneNumber { get; set; }
    public DateTime InsertTime { get; set; }
    public Guid? LastRoleId { get; set; }
    /// <summary>
    /// Recomputed from InsertTime on every read, in the Persian calendar, as day, full month name
    /// and year. It has no setter, so only InsertTime needs to be supplied.
    /// </summary>
    public string PersianInsertTime
    {
        get
        {
            return new PersianDateTime(InsertTime).ToString("dd MMMM yyyy");
        }
    }

    public List<string> Roles { get; set; } = new();
    public bool TwoFactorEnabled { get; set; }
    public DateTimeOffset? LockoutEnd { get; set; }
    public bool LockoutEnabled { get; set; }
    public int AccessFailedCount { get; set; }
}
