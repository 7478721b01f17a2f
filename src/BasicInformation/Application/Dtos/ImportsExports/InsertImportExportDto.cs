/*
 * Carries a request to start an import or export job. Validate requires an operation type and a
 * source other than None, and an uploaded file only for imports; every check runs, and each
 * failure adds a Persian message and sets BadRequest.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Enumeration.ImportsExports;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.ImportsExports;

public class InsertImportExportDto
{
    public InsertContentDto? InsertContentDto { get; set; }
    public ImportExportTypeEnum ImportExportType { get; set; }
    public SourceEnum Source { get; set; }

    public ResponseDto Validate()
    {
        var response = new ResponseDto { HttpStatusCode = HttpStatusCode.OK };

        if (ImportExportType == ImportExportTypeEnum.None)
        {
            response.Messages.Add("انتخاب نوع عملیات الزامی است");
            response.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        // Exports need no file: Export with a null InsertContentDto passes, and a None type skips
        // this check.
        if (InsertContentDto == null && ImportExportType == ImportExportTypeEnum.Import)
        {
            response.Messages.Add("انتخاب فایل الزامی است");
            response.HttpStatusCode = HttpStatusCode.BadRequest;
        }
        if (Source == SourceEnum.None)
        {
            response.Messages.Add("انتخاب بخش الزامی است");
            response.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        return response;
    }
}
