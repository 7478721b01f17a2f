/*
 * Filter criteria for finding photographers; every field is nullable, so any criterion may be left
 * unset.
 */
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;

public class PhotographerSearchDto
{
    public string? Code { get; set; }
    public string? Name { get; set; }
    public string? NationalCode { get; set; }
    public string? BCCode { get; set; }
    public int? ArtLevel { get; set; }
    public string? PhoneNumber { get; set; }
    public bool? IsDead { get; set; }
}
