// Stand-in for the maker's kernel library: only the members this project calls.
using System;

namespace DraririxKernel.Date
{
    /// <summary>
    /// A time span [From, To). From and To may be left open (null); StrictFrom and StrictTo always
    /// give a value, an open start being DateTime.MinValue and an open end the current time.
    /// </summary>
    public class Period
    {
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public PeriodTypes PeriodType { get; set; }

        public DateTime StrictFrom => From ?? DateTime.MinValue;
        public DateTime StrictTo => To ?? DateTime.Now;

        public static Period Today => GetPeriod(PeriodTypes.Today, false);
        public static Period Yesterday => GetPeriod(PeriodTypes.Yesterday, false);
        public static Period TTLM => GetPeriod(PeriodTypes.TTLM, false);
        public static Period TTLY => GetPeriod(PeriodTypes.TTLY, false);
        public static Period ThisMonth => GetPeriod(PeriodTypes.ThisMonth, false);
        public static Period LastMonth => GetPeriod(PeriodTypes.LastMonth, false);
        public static Period LastYear => GetPeriod(PeriodTypes.LastYear, false);

        /// <summary>The same period with its bounds converted from the given zone to UTC.</summary>
        public Period ToUniversalTime(TimeZoneInfo timeZone)
        {
            return new Period { From = ToUtc(From, timeZone), To = ToUtc(To, timeZone), PeriodType = PeriodType };
        }

        private static DateTime? ToUtc(DateTime? value, TimeZoneInfo timeZone)
        {
            if (value == null || value.Value == DateTime.MinValue || value.Value.Kind == DateTimeKind.Utc) return value;
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(value.Value, DateTimeKind.Unspecified), timeZone);
        }

        /// <summary>The period of the given type around the current local time, or UTC time when utc is set.</summary>
        public static Period GetPeriod(PeriodTypes periodType, bool utc)
        {
            return GetPeriod(periodType, utc ? DateTime.UtcNow : DateTime.Now);
        }

        /// <summary>The period of the given type around the current wall-clock time of the zone.</summary>
        public static Period GetPeriod(PeriodTypes periodType, TimeZoneInfo timeZone)
        {
            return GetPeriod(periodType, DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone), DateTimeKind.Unspecified));
        }

        private static Period GetPeriod(PeriodTypes periodType, DateTime now)
        {
            var today = now.Date;
            var month = new DateTime(today.Year, today.Month, 1, 0, 0, 0, now.Kind);
            DateTime? from;
            DateTime to = today.AddDays(1);
            switch (periodType)
            {
                case PeriodTypes.Hour:
                    from = now.AddHours(-1);
                    to = now;
                    break;
                case PeriodTypes.Today:
                case PeriodTypes.Day:
                case PeriodTypes.Custom:
                case PeriodTypes.Range:
                    from = today;
                    break;
                case PeriodTypes.Yesterday:
                    from = today.AddDays(-1);
                    to = today;
                    break;
                case PeriodTypes.TTLM:
                    from = today.AddMonths(-1);
                    to = from.Value.AddDays(1);
                    break;
                case PeriodTypes.TTLY:
                    from = today.AddYears(-1);
                    to = from.Value.AddDays(1);
                    break;
                case PeriodTypes.ThisMonth:
                    from = month;
                    break;
                case PeriodTypes.LastMonth:
                    from = month.AddMonths(-1);
                    to = month;
                    break;
                case PeriodTypes.LastYear:
                    from = new DateTime(today.Year - 1, 1, 1, 0, 0, 0, now.Kind);
                    to = from.Value.AddYears(1);
                    break;
                case PeriodTypes.Week:
                    from = today.AddDays(-6);
                    break;
                case PeriodTypes.BiWeek:
                    from = today.AddDays(-13);
                    break;
                case PeriodTypes.Month:
                    from = today.AddMonths(-1).AddDays(1);
                    break;
                case PeriodTypes.All:
                    from = null;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(periodType));
            }
            return new Period { From = from, To = to, PeriodType = periodType };
        }
    }
}
