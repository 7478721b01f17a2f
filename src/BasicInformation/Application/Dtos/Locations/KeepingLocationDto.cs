/*
 * Read model for a storage location, with the insert fields plus its Id.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Locations;

public class KeepingLocationDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string? PhoneNumber { get; set; }
    public string? Address { get; set; }
}
