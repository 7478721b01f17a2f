/*
 * Gives each film or medium type a Persian label. The label is the format number followed by a
 * color, black-and-white or slide word, with extra entries for flat film, physical photos and
 * digital.
 */
using Pelrovio.TaldeRel.Core.Enumeration.Works;

namespace Pelrovio.TaldeRel.Core.Translators; 

public static class MaterialTypeTranslator
{
    public static string Translate(this MaterialTypeEnum materialType)
    {
        // None has its own label meaning unspecified. Only values outside the listed members, such
        // as an integer cast into MaterialTypeEnum, reach the discard arm and return an empty
        // string.
        return materialType switch
        {
            MaterialTypeEnum.None => "نامشخص",
            MaterialTypeEnum.Color110 => "110 رنگی",
            MaterialTypeEnum.BW110 => "110 سیاه و سفید",
            MaterialTypeEnum.Slide110 => "110 اسلاید",
            MaterialTypeEnum.Color120 => "120 رنگی",
            MaterialTypeEnum.BW120 => "120 سیاه و سفید",
            MaterialTypeEnum.Slide120 => "120 اسلاید",
            MaterialTypeEnum.Color126 => "126 رنگی",
            MaterialTypeEnum.BW126 => "126 سیاه و سفید",
            MaterialTypeEnum.Slide126 => "126 اسلاید",
            MaterialTypeEnum.Color135 => "135 رنگی",
            MaterialTypeEnum.BW135 => "135 سیاه و سفید",
            MaterialTypeEnum.Slide135 => "135 اسلاید",
            MaterialTypeEnum.ColorFlat => "فلت رنگی",
            MaterialTypeEnum.BWFlat => "فلت سیاه و سفید",
            MaterialTypeEnum.SlideFlat => "اسلاید فلت",
            MaterialTypeEnum.Picture => "عکس فیزیکی",
            MaterialTypeEnum.Digital => "دیجیتال",
            _ => string.Empty
        };
    }
}
