/*
 * Read model of a collection with its code, detail rows, owner, photographer, storage place and
 * inserting user, carrying both ids and display names. OwnerId is nullable while PhotographerId is
 * not, and PhotographerISOwner is a separate flag; nothing here ties them together.
 */
namespace Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
public class CollectionDto
{
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    public List<CollectionDetailDto> CollectionDetails { get; set; } = new List<CollectionDetailDto>();

    public string Description { get; set; }
    public bool PhotographerISOwner { get; set; }
    public Guid? OwnerId { get; set; }
    public string OwnerFullName { get; set; } = string.Empty;
    public Guid PhotographerId { get; set; }
    public string PhotographerFullName { get; set; } = string.Empty;
    public Guid KeepingLocationId { get; set; }
    public string KeepingLocationTitle { get; set; }

    public Guid? InsertUserId { get; set; }
    public string InsertUserFullName { get; set; }
    public DateTime InsertTime { get; set; }
}
