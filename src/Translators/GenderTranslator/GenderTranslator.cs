/*
 * Returns the Persian form of address that goes before a person's name for each gender. Any other
 * value returns an empty string.
 */
using Pelrovio.TaldeRel.Enumeration.Users;

namespace Pelrovio.TaldeRel.Translators.GenderTranslator;

public static class GenderTranslator
{
    public static string Translate(this GenderEnum genderEnum)
    {
        return genderEnum switch
        {
            GenderEnum.Male => "آقای",
            GenderEnum.Female => "خانم",
            _ => string.Empty,
        };
    }
}
