/*
 * Province read model, nested inside CityDto as the city's province.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;

public class ProvinceDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
}
