/*
 * Maps each work-type enum value to its Persian display label with a switch expression. A value
 * with no arm gets an empty string, for example an integer cast into the enum.
 */
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.Translators.WorkTypeTranslator;

public static class WorkTypeTranslator
{
    public static string Translate(this WorksTypeEnum worksTypeEnum)
    {
        return worksTypeEnum switch
        {
            WorksTypeEnum.HolyDefence => "دفاع مقدس",
            WorksTypeEnum.IslamicRevelation => "انقلاب اسلامی",
            WorksTypeEnum.Documentary => "مستندنگاری",
            WorksTypeEnum.News => "خبری",
            WorksTypeEnum.NatureAndArchitecture => "طبیعت و معماری",
            WorksTypeEnum.Others => "سایر",
            _ => string.Empty
        };
    }
}
