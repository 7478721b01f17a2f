/*
 * Keys for sorting photographers by name, code, insert time or update time.
 */
namespace Pelrovio.TaldeRel.Enumeration.Photographers;

public enum PhotographerSortEnum
{
    Name,
    Code,
    InsertTime,
    LastUpdateTime
}
