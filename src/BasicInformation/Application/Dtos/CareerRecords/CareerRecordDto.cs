/*
 * Carries a career record's title, type and insert time, with start and end times that may each be
 * absent.
 */
namespace Pelrovio.TaldeRel.BasicInformation.Application.Dtos.CareerRecords;

public class CareerRecordDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Type { get; set; }
    public DateTime InsertTime { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }

    public CareerRecordDto()
    {
    }
}
