/*
 * Search filter type for import and export jobs; it declares no fields.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.ImportsExports;

public class ImportExportSearchDto
{
}
