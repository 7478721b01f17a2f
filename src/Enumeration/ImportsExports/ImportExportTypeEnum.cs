/*
 * Tells whether a transfer is an import or an export.
 */
namespace Pelrovio.TaldeRel.Enumeration.ImportsExports;

public enum ImportExportTypeEnum
{
    None,
    Import,
    Export
}
