/*
 * Subject fields a photographer works in, with Others as the catch-all.
 */
namespace Pelrovio.TaldeRel.Enumeration.Photographers;

public enum WorksTypeEnum
{
    None,
    IslamicRevelation,
    HolyDefence,
    Documentary,
    News,
    NatureAndArchitecture,
    Others
}
