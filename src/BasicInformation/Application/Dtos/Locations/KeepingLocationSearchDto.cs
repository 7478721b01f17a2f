/*
 * Filter for storage locations by title or phone; both may be null.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;

public class KeepingLocationSearchDto
{
    public string? Title { get; set; }
    public string? PhoneNumber { get; set; }
}
