/*
 * Filter fields shared by the user and role searches; all are nullable, so a search can leave any
 * of them unset.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos._shared;
public class SearchDto
{
    public List<Guid>? Ids { get; set; }
    public DateTime? InsertTimeFrom { get; set; }
    public DateTime? InsertTimeTo { get; set; }
    public bool? IsRemoved { get; set; }
}
