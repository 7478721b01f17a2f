/*
 * Optional filters for collections by code, owner or photographer, each given by id or by full
 * name.
 */
namespace Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
public class CollectionSearchDto
{
    public string? Code { get; set; }
    public Guid? OwnerId { get; set; }
    public string? OwnerFullName { get; set; }
    public Guid? PhotographerId { get; set; }
    public string? PhotographerFullName { get; set; }
}
