namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.EducationRecords;

public class EducationRecordDto
{
    public Guid Id { get; set; }
    public string? EducationField { get; set; }
    public string? EducationDegree { get; set; }
    public DateTime? EducationDate { get; set; }
    public string? EducationLocation { get; set; }
}
