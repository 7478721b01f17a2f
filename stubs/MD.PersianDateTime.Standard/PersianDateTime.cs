/*
 * Stand-in for the MD.PersianDateTime.Standard package, which NuGet does not serve here. It holds
 * only what this project calls: a PersianDateTime made from a DateTime and ToString(format), which
 * writes the date in the Persian calendar through System.Globalization.PersianCalendar. The format
 * may hold yyyy, MM, MMMM and dd; 2024-03-20 as "dd MMMM yyyy" gives "01 فروردین 1403".
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace MD.PersianDateTime.Standard;

public class PersianDateTime
{
    private static readonly PersianCalendar Calendar = new();

    private static readonly string[] MonthNames =
    {
        "فروردین", "اردیبهشت", "خرداد", "تیر", "مرداد", "شهریور",
        "مهر", "آبان", "آذر", "دی", "بهمن", "اسفند"
    };

    private readonly DateTime _dateTime;

    public PersianDateTime(DateTime dateTime)
    {
        _dateTime = dateTime;
    }

    public string ToString(string format)
    {
        var year = Calendar.GetYear(_dateTime);
        var month = Calendar.GetMonth(_dateTime);
        var day = Calendar.GetDayOfMonth(_dateTime);
        return Regex.Replace(format, "yyyy|MMMM|MM|dd", part => part.Value switch
        {
            "yyyy" => year.ToString("0000"),
            "MMMM" => MonthNames[month - 1],
            "MM" => month.ToString("00"),
            _ => day.ToString("00")
        });
    }
}
