/*
 * Keys for sorting the organization list, such as title or insert time.
 */
namespace Pelrovio.TaldeRel.Enumeration.Organizations;

public enum OrganizationSortEnum
{
    Title,
    InsertTime,
    OrganizationSortEnum
}
