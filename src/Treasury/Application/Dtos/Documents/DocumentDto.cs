/*
 * A document with alt text, a description and an optional collection of its URLs.
 */
namespace Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents;

public class DocumentDto
{
    public Guid Id { get; set; }
    public string? Alt { get; set; }
    public string? Description { get; set; }

    // Navigation Properties
    public ICollection<URLDto>? URLs { get; set; }
}
