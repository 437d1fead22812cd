// Stand-in for the maker's kernel library: only the members this project calls.
using System;
using System.Globalization;
using DraririxKernel.Date;

namespace DraririxKernel.Globalization
{
    public static class CultureHelper
    {
        /// <summary>The month's name in the current culture, abbreviated when shortName is set.</summary>
        public static string MonthName(this DateTime date, bool shortName = false)
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            return shortName ? format.GetAbbreviatedMonthName(date.Month) : format.GetMonthName(date.Month);
        }

        /// <summary>The week number of the date under the current culture's calendar rules.</summary>
        public static int GetWeekOfYear(this DateTime date)
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            return format.Calendar.GetWeekOfYear(date, format.CalendarWeekRule, format.FirstDayOfWeek);
        }

        /// <summary>The days of the given week of the year, [first day of week, first day of next week).</summary>
        public static Period GetWeekPeriod(int year, int week)
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            var firstOfYear = new DateTime(year, 1, 1);
            var start = firstOfYear.AddDays(-(((int)firstOfYear.DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7));
            if (GetWeekOfYear(firstOfYear) != 1)
                start = start.AddDays(7);
            start = start.AddDays(7 * (week - 1));
            return new Period { From = start, To = start.AddDays(7) };
        }
    }
}
