/*
 * Input for editing collection Id, reusing the insert detail row type. Validate checks only the
 * code, so an empty row list or an empty PhotographerId passes.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Collections;
public class UpdateCollectionDto
{
    public Guid Id { get; set; }
    public string Code { get; set; } = string.Empty;
    /// <summary>
    /// These rows carry no id of their own.
    /// </summary>
    public List<InsertCollectionDetailDto> InsertCollectionDetailDtos { get; set; } = new List<InsertCollectionDetailDto>();
    public string Description { get; set; }
    public bool PhotographerISOwner { get; set; }
    public Guid? OwnerId { get; set; }
    public Guid PhotographerId { get; set; }
    public Guid KeepingLocationId { get; set; }
    public ResponseDto Validate()
    {
        var response = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        if (string.IsNullOrWhiteSpace(this.Code))
        {
            response.Messages.Add("کد مجموعه نمی‌تواند خالی باشد");
            response.HttpStatusCode = HttpStatusCode.BadRequest;
        }

        return response;
    }
}
