/*
 * Holds one education entry sent with a photographer; every field is optional and nothing
 * validates it.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.Photographers;

public class InsertEducationRecordDto
{
    public string? EducationField { get; set; }
    public string? EducationDegree { get; set; }
    public DateTime? EducationDate { get; set; }
    public string? EducationLocation { get; set; }
}
