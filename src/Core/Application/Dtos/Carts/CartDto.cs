/*
 * The cart's content: a list of works, empty by default.
 */
using Pelrovio.TaldeRel.Core.Application.Dtos.Works;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Carts;
public class CartDto
{
    public List<WorkDto> Works { get; set; } = new List<WorkDto>();
}
