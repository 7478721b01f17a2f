/*
 * Describes one stored file of a work: its source URL, disk path, name, extension, content type,
 * size and document type, whether processing it succeeded, and any message.
 */
using Pelrovio.TaldeRel.Core.Enumeration.Works;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Works;
public class URLDto
{
    public string SrcURL { get; set; } = string.Empty;
    public string PhysicalPath { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string FileExtension { get; set; } = string.Empty;
    public string ContentType { get; set; } = string.Empty;
    public Guid Id { get; set; }
    public bool ProcessIsSuccussed { get; set; }
    public string Messages { get; set; }
    public long FileSize { get; set; }
    public DocumentTypeEnum DocumentType { get; set; }
}
