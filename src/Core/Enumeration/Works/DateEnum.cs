/*
 * Marks a date's precision: year only, year and month, or full.
 */
namespace Pelrovio.TaldeRel.Core.Enumeration.Works;

public enum DateEnum
{
    JustYear,
    JustYearAndMonth,
    YearAndMonthAndDay
}
