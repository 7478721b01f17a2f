/*
 * City read model; Province starts as a new ProvinceDto rather than null.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;

public class CityDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public ProvinceDto Province { get; set; } = new ProvinceDto();
}
