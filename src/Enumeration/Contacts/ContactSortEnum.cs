/*
 * Keys for sorting the contact list: title, insert time or update time.
 */
namespace Pelrovio.TaldeRel.Enumeration.Contacts;

/// <summary>
/// گزینه‌های مرتب‌سازی لیست عوامل جاری و غیرجاری
/// </summary>
public enum ContactSortEnum
{
    Title,
    InsertTime,
    LastUpdateTime
}
