/*
 * Records whether a project was accepted or rejected; None is zero.
 */
namespace Pelrovio.TaldeRel.Core.Enumeration.Projects;

public enum ProjectStatusEnum
{
    None,
    Accepted,
    Rejected
}
