/*
 * Ids of works for a cart, in a list that starts empty.
 */
namespace Pelrovio.TaldeRel.Core.Application.Dtos.Carts;
public class InsertCartDto
{
    public List<Guid> WorkIds { get; set; } = new List<Guid>();
}
