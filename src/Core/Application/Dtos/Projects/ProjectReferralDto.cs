/*
 * Request to refer project Id to a role, with a note. Validate returns BadRequest only when RoleId
 * is Guid.Empty, and it leaves Id and Description unchecked.
 */
using Pelrovio.Library.Dtos.Response;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Projects;
public class ProjectReferralDto
{
    public Guid Id { get; set; }
    public Guid RoleId { get; set; }
    public string Description { get; set; }

    public ResponseDto Validate()
    {
        var response = new ResponseDto() { HttpStatusCode = HttpStatusCode.OK };
        if (this.RoleId == Guid.Empty)
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("لطفا یک نقش را جهت ارجاع انتخاب کنید");
        }

        return response;
    }
}
