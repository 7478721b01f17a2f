/*
 * Holds a photographer's service status; Nothing is a real choice, and None is the zero default.
 */
namespace Pelrovio.TaldeRel.Enumeration.Photographers;

public enum SacrificeEnum
{
    None,
    Nothing,
    Soldier,
    Veteran,
    Martyr
}
