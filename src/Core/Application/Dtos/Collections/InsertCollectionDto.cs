/*
 * Input for creating a collection with its detail rows. InsertCollectionDetailDto holds one row's
 * file ranges, counts and material type, with no id or time. InsertCollectionDto holds a list of
 * those rows together with the code, owner, photographer and storage place.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Core.Enumeration.Works;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
public class InsertCollectionDetailDto
{
    public string? FromFile { get; set; }
    public string? ToFile { get; set; }
    public int? NegativeCount { get; set; }
    public int? FrameCount { get; set; }

    public string? ArchiveFromFile { get; set; }
    public string? ArchiveToFile { get; set; }
    public int? ArchiveNegativeCount { get; set; }
    public int? ArchiveFrameCount { get; set; }
    public MaterialTypeEnum MaterialType { get; set; }
}

public class InsertCollectionDto
{
    public string Code { get; set; } = string.Empty;
    public List<InsertCollectionDetailDto> InsertCollectionDetailDtos { get; set; } = new List<InsertCollectionDetailDto>();
    public string Description { get; set; }
    public bool PhotographerISOwner { get; set; }
    public Guid? OwnerId { get; set; }
    public Guid PhotographerId { get; set; }
    public Guid KeepingLocationId { get; set; }

    public ResponseDto Validate()
    {
        var response = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        // Only the code is checked: a blank code gives BadRequest. An empty detail list, or a
        // Guid.Empty photographer or storage place, still passes.
        if (string.IsNullOrWhiteSpace(this.Code))
        {
            response.Messages.Add("کد مجموعه نمی‌تواند خالی باشد");
            response.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        return response;
    }
}
