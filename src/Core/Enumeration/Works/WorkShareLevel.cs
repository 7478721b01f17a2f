/*
 * Marks a work public or private; None is the zero default.
 */
namespace Pelrovio.TaldeRel.Core.Enumeration.Works;

public enum WorkShareLevel
{
    None,
    Public,
    Private
}
