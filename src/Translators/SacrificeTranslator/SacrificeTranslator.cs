/*
 * Turns the sacrifice-status enum into its Persian label: none, soldier, veteran or martyr. Any
 * value without an arm yields an empty string.
 */
using Pelrovio.TaldeRel.Enumeration.Photographers;

namespace Pelrovio.TaldeRel.Translators.SacrificeTranslator;

public static class SacrificeTranslator
{
    public static string Translate(this SacrificeEnum sacrificeEnum)
    {
        return sacrificeEnum switch
        {
            SacrificeEnum.Nothing => "هیچکدام",
            SacrificeEnum.Soldier => "رزمنده",
            SacrificeEnum.Veteran => "جانباز",
            SacrificeEnum.Martyr => "شهید",
            _ => string.Empty
        };
    }
}
