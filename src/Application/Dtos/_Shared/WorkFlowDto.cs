/*
 * A work flow entry with the inserting user's name, editor role and insert time, plus a request
 * holding an id and a count.
 */
namespace Pelrovio.TaldeRel.Application.Dtos._Shared;

public class WorkFlowDto
{
    public Guid Id { get; set; }
    public string InsertUserFullName { get; set; }
    public string EditorRole { get; set; }
    public DateTime InsertTime { get; set; }
}

public class WorkFlowRequestDto
{
    public Guid Id { get; set; }
    public int Count { get; set; }
}
