/*
 * Names the record kind that an import or export deals with.
 */
namespace Pelrovio.TaldeRel.Enumeration.ImportsExports;

public enum SourceEnum
{
    None,
    Works,
    Contacts,
    Organizations,
    Photographers
}
