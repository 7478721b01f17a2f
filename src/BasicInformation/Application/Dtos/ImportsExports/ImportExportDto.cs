/*
 * Read model for a recorded import or export job: its URL, operation kind and source, insert time
 * and the messages stored with it.
 */
using Pelrovio.TaldeRel.Enumeration.ImportsExports;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.ImportsExports;

public class ImportExportDto
{
    public Guid Id { get; set; }
    public string URL { get; set; }
    public ImportExportTypeEnum ImportExportType { get; set; }
    public SourceEnum Source { get; set; }
    public DateTime InsertTime { get; set; }
    public List<string> Messages { get; set; }
}
