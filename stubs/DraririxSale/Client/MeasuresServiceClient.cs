// Stand-in for the maker's measures web-service client: it reads the service's facts from a local
// JSON file (named by the url) and computes the series itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DraririxSale.DataCollector.Extensions;
using DraririxSale.MeasuresService.Contracts;
using DraririxSale.MeasuresService.Contracts.Filters;
using Newtonsoft.Json;

namespace DraririxSale.MeasuresService.WebService.Client
{
    public class MeasuresServiceClient
    {
        private readonly string _path;

        /// <param name="url">Path of the data file; a relative path is taken from the application's base folder.</param>
        public MeasuresServiceClient(string url)
        {
            _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url);
        }

        public List<MeasureDescription> GetMeasures()
        {
            return Load().Measures;
        }

        public IDictionary<FilterType, FilterValues> GetFilters(params FilterType[] types)
        {
            var filters = Load().Filters;
            return types.ToDictionary(t => t, t => filters.TryGetValue(t, out var values) ? values : new FilterValues());
        }

        /// <summary>
        /// One list per dimension set: the facts in [from, to) matching every coordinate, grouped by
        /// period bucket (day, week from Monday, month in the data's time zone; StartTime is its start
        /// in UTC) and by the set's dimensions, with each measure summed. A dimension such as
        /// LAST(PNAME) is not grouped by but gives the group's last value under "Last(Pname)". A
        /// measure named [Items|Delivery]MarginPercentage is computed from the group's sums instead.
        /// </summary>
        public List<List<DataPoint>> GetSeries(MeasurePeriod period, DateTime from, DateTime to, string[] measures, string[][] dimensions, Coordinate[] coordinates)
        {
            var data = Load();
            var zone = TimeZoneInfo.FindSystemTimeZoneById(data.TimeZone ?? "UTC");
            var facts = data.Facts
                .Select(f => new Dictionary<string, object>(f, StringComparer.OrdinalIgnoreCase))
                .Select(f => new { Time = DateTime.Parse((string)f["Time"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal), Values = f })
                .Where(f => f.Time >= from && f.Time < to)
                .Where(f => coordinates.All(c => Equals(Value(f.Values, c.Name), c.Value)))
                .Select(f => new { f.Time, f.Values, Start = BucketStart(period, f.Time, zone) })
                .OrderBy(f => f.Time)
                .ToList();
            var result = new List<List<DataPoint>>();
            foreach (var set in dimensions)
            {
                var aggregates = set.Select(d => Regex.Match(d, @"^(\w+)\((\w+)\)$")).Where(m => m.Success).ToList();
                if (aggregates.Any(m => !m.Groups[1].Value.Equals("LAST", StringComparison.OrdinalIgnoreCase)))
                    throw new NotSupportedException("Only the LAST aggregate is known.");
                var plain = set.Where(d => !Regex.IsMatch(d, @"^\w+\(\w+\)$")).ToArray();
                result.Add(facts
                    .GroupBy(f => JsonConvert.SerializeObject(new object[] { f.Start }.Concat(plain.Select(d => Value(f.Values, d)))))
                    .Select(g =>
                    {
                        var point = new DataPoint().Set("StartTime", g.First().Start);
                        foreach (var d in plain) point.Set(d, Value(g.First().Values, d));
                        foreach (var m in aggregates)
                            point.Set(TitleCase(m.Groups[1].Value) + "(" + TitleCase(m.Groups[2].Value) + ")", Value(g.Last().Values, m.Groups[2].Value));
                        foreach (var measure in measures)
                            point.Set(measure, Aggregate(g.Select(f => f.Values).ToList(), measure));
                        return point;
                    })
                    .ToList());
            }
            return result;
        }

        /// <summary>
        /// The sum of the measure over the facts; for X = "", "Items" or "Delivery", XMarginPercentage is
        /// (sum of XRevenue - sum of XCogs) / sum of XRevenue * 100, and 0 when that revenue is 0.
        /// </summary>
        private static decimal Aggregate(List<Dictionary<string, object>> facts, string measure)
        {
            Func<string, decimal> sum = name => facts.Sum(f => Convert.ToDecimal(Value(f, name) ?? 0m, CultureInfo.InvariantCulture));
            var margin = Regex.Match(measure, "^(|Items|Delivery)MarginPercentage$", RegexOptions.IgnoreCase);
            if (!margin.Success) return sum(measure);
            var revenue = sum(margin.Groups[1].Value + "Revenue");
            return revenue == 0 ? 0m : (revenue - sum(margin.Groups[1].Value + "Cogs")) / revenue * 100;
        }

        private static DateTime BucketStart(MeasurePeriod period, DateTime utc, TimeZoneInfo zone)
        {
            var day = TimeZoneInfo.ConvertTimeFromUtc(utc, zone).Date;
            var start = period == MeasurePeriod.Day ? day
                : period == MeasurePeriod.Week ? day.AddDays(-(((int)day.DayOfWeek + 6) % 7))
                : new DateTime(day.Year, day.Month, 1);
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(start, DateTimeKind.Unspecified), zone);
        }

        private static object Value(IDictionary<string, object> values, string name)
        {
            return values.TryGetValue(name, out var value) ? value : null;
        }

        private static string TitleCase(string word)
        {
            return word.Substring(0, 1).ToUpperInvariant() + word.Substring(1).ToLowerInvariant();
        }

        private MeasuresData Load()
        {
            return JsonConvert.DeserializeObject<MeasuresData>(File.ReadAllText(_path),
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal });
        }

        /// <summary>
        /// The data file: the time zone the service reports days, weeks and months in (IANA id,
        /// UTC when left out), the measure descriptions, the filter values and the fact rows (Time
        /// in UTC plus dimension and measure values by name).
        /// </summary>
        private class MeasuresData
        {
            public string TimeZone { get; set; }
            public List<MeasureDescription> Measures { get; set; } = new List<MeasureDescription>();
            public Dictionary<FilterType, FilterValues> Filters { get; set; } = new Dictionary<FilterType, FilterValues>();
            public List<Dictionary<string, object>> Facts { get; set; } = new List<Dictionary<string, object>>();
        }
    }
}
