/*
 * Holds budget and actual CSV rows in memory and turns them into measure trees by filtering rows
 * on the object filter, bucketing them by date into periods and aggregating one measure per
 * bucket. The load methods must run first, because GetDataSource, GetSummary, GetFlash and
 * GetLabelsByDimention all read the two row lists on the instance and see empty lists until then.
 * GetDataSource fixes twelve periods and the filtered rows. GetSummary then builds rows from that
 * source, each with Budget and Last Year comparisons. GetFlash builds its own week and
 * month-to-date sources and hands the trees to MeasureFlashGroupData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DraririxKernel.Dataspace;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using DraririxKernel.Globalization;
using DraririxKernel.Web;
using DraririxSale.MeasuresService.Contracts;
using Now.Entities.Measure;

namespace Now.Repositories.CSV
{
    /// <summary>
    /// Sales measures from a budget and an actual CSV file of one shape: a Date column (yyyy-MM-dd),
    /// one column per grouping, named as MeasureSummaryGrouppingTypes (Regions, Accounts, ProductLines,
    /// WHAStatus, Teams, TeamsReps), and one column per MeasureDataFilters measure. A figure is the sum
    /// of its column over the rows dated in its period (the mean for a percentage or an average); a
    /// missing measure column counts as 0.
    /// </summary>
    public class CsvSalesMeasureRepository : IMeasureRepository
    {
        /// <summary>
        /// Budget rows, replaced whole by each LoadBudgetData call and empty until the first one.
        /// </summary>
        private List<Dictionary<string, object>> _budget = new List<Dictionary<string, object>>();
        /// <summary>
        /// Actual rows, which feed both the actual and the Last Year figures and supply the labels
        /// of GetLabelsByDimention.
        /// </summary>
        private List<Dictionary<string, object>> _actual = new List<Dictionary<string, object>>();

        public void LoadBudgetData(string path)
        {
            _budget = Read(path);
        }

        public void LoadCurrentData(string path)
        {
            _actual = Read(path);
        }

        public MeasureDataSource GetDataSource(MeasureSummaryPeriods period, DateTime currentDate, MeasureObjectFilter objFilter)
        {
            // Only the calendar date counts, because the time of day of currentDate is dropped
            // before the periods are derived.
            return CreateSource(GetPeriods(period, currentDate.Date), objFilter);
        }

        public IEnumerable<MeasureTreeNode> GetSummary(MeasureDataSource dataSource, MeasureSummaryGrouppingTypes grouping,
            MeasureSummaryPeriods period, MeasureDataFilters measure, DateTime currentDate,
            MeasureObjectFilter objFilter, MeasureTreeNode templateNode = null)
        {
            // Any grouping other than Country yields one row per label. Country yields a single
            // row over all rows of the source, named by templateNode when one is given.
            if (grouping != MeasureSummaryGrouppingTypes.Country)
                return BuildRows(dataSource, grouping, measure);
            var node = templateNode ?? new MeasureTreeNode(grouping.GetDisplayName(), string.Empty);
            return new[] { BuildRow(node, dataSource, measure, row => true) };
        }

        /// <summary>
        /// Week, month-to-date and run-rate blocks of the week; for Country one row per measure,
        /// otherwise one row per label of the grouping for the first measure.
        /// </summary>
        public MeasureFlashData GetFlash(MeasureSummaryGrouppingTypes grouping, IEnumerable<MeasureDataFilters> measures,
            string title, int week, int year, MeasureObjectFilter objFilter)
        {
            var weekPeriod = CultureHelper.GetWeekPeriod(year, week);
            // monthStart is the first of the month holding the week's first day, so a week that
            // starts on the 29th takes that month, and its month-to-date ends on the 1st of the
            // next month.
            var monthStart = new DateTime(weekPeriod.StrictFrom.Year, weekPeriod.StrictFrom.Month, 1);
            // Month to date ends with the week, or with the month when the week runs into the next one.
            var monthToDate = new Period
            {
                From = monthStart,
                To = weekPeriod.StrictTo < monthStart.AddMonths(1) ? weekPeriod.StrictTo : monthStart.AddMonths(1)
            };
            // Each block's source holds a single period, so every aggregated row in these trees
            // carries one figure. Filters is left empty.
            var data = new MeasureFlashGroupsData
            {
                Week = new List<MeasureTreeNode> { BuildFlashGroup(CreateSource(new[] { weekPeriod }, objFilter), grouping, measures, title) },
                Mtd = new List<MeasureTreeNode> { BuildFlashGroup(CreateSource(new[] { monthToDate }, objFilter), grouping, measures, title) },
                Filters = Enumerable.Empty<MeasureDescription>()
            };
            // The labels and the week, MTD and RR node data come from MeasureFlashGroupData built
            // over these two trees; this method builds no run-rate period itself.
            var groupData = new MeasureFlashGroupData(title, week, year, data);
            // The non-breaking space keeps the month name and the MTD or RR suffix together.
            var month = weekPeriod.StrictFrom.MonthName() + SpecialSymbols.NBSP;
            // The week title pads the number to two digits, so week 5 becomes "Week 05".
            return new MeasureFlashData
            {
                Title = title,
                Labels = groupData.Labels,
                Nodes = new[]
                {
                    GetFlashNode("Week " + week.ToString("00"), groupData.WeekNodes),
                    GetFlashNode(month + "MTD", groupData.MtdNodes),
                    GetFlashNode(month + "RR", groupData.RrNodes)
                }
            };
        }

        public IEnumerable<string> GetLabelsByDimention(MeasureSummaryGrouppingTypes grouping)
        {
            // Labels come from the actual rows only, distinct and sorted. Every row must carry the
            // grouping's column, because the dictionary indexer throws on a missing key.
            return _actual.Select(row => (string)row[grouping.ToString()]).Distinct().OrderBy(label => label).ToList();
        }

        private static List<Dictionary<string, object>> Read(string path)
        {
            // Each row arrives as a dictionary of string cells keyed by column header. The loop
            // replaces the Date and measure cells in place with typed values.
            var rows = DataHelper.ReadCsv(path, null);
            foreach (var row in rows)
            {
                // Date must be exactly yyyy-MM-dd; any other form throws FormatException and the
                // whole load fails.
                row["Date"] = DateTime.ParseExact((string)row["Date"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // Only measure columns present in the file are converted. Absent columns stay
                // absent, and Aggregate later treats them as 0.
                foreach (var column in Enum.GetNames(typeof(MeasureDataFilters)).Where(row.ContainsKey))
                {
                    decimal value;
                    // A blank or non-numeric cell leaves value at 0, so it adds nothing to a sum
                    // but still counts in a mean. NumberStyles.Float accepts exponents, so "1.5e3"
                    // reads as 1500.
                    decimal.TryParse((string)row[column], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                    row[column] = value;
                }
            }
            return rows;
        }

        /// <summary>
        /// The 12 periods whose names MeasureWorkflow.GetPeriodNames gives: days with today at column
        /// 7 + day of week (at most 11), weeks with this week at column 5, or the fiscal months July to June.
        /// </summary>
        private static Period[] GetPeriods(MeasureSummaryPeriods period, DateTime currentDate)
        {
            switch (period)
            {
                case MeasureSummaryPeriods.Week:
                    // On Sunday (0) the start is 7 days back and on Wednesday (3) it is 10 days
                    // back. From Thursday on the cap holds it at 11, so today is the last column.
                    return GetPeriods(currentDate.AddDays(-Math.Min(7 + (int)currentDate.DayOfWeek, 11)), d => d.AddDays(1));
                case MeasureSummaryPeriods.Period:
                    var firstDay = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    // This steps back to the culture's first day of the week. With Monday first
                    // (1) and today a Sunday (0), (0 - 1 + 7) % 7 = 6 days back; the +7 keeps the
                    // left operand of % non-negative.
                    var weekStart = currentDate.AddDays(-(((int)currentDate.DayOfWeek - firstDay + 7) % 7));
                    // Twelve consecutive weeks that start five weeks before the current week's
                    // start.
                    return GetPeriods(weekStart.AddDays(-7 * 5), d => d.AddDays(7));
                case MeasureSummaryPeriods.Month:
                    // The fiscal year starts on 1 July, so in March the months start from the
                    // previous July and in September from the current one.
                    return GetPeriods(new DateTime(currentDate.Month >= 7 ? currentDate.Year : currentDate.Year - 1, 7, 1),
                        d => d.AddMonths(1));
                default:
                    // Any other MeasureSummaryPeriods value throws here.
                    throw new ArgumentOutOfRangeException("period");
            }
        }

        private static Period[] GetPeriods(DateTime from, Func<DateTime, DateTime> next)
        {
            var result = new Period[12];
            // Each period's end equals the next period's start, so the twelve periods are
            // contiguous with no gap or overlap.
            for (var index = 0; index < result.Length; index++, from = next(from))
                result[index] = new Period { From = from, To = next(from) };
            return result;
        }

        private MeasureDataSource CreateSource(Period[] periods, MeasureObjectFilter objFilter)
        {
            // Rows are filtered once, when the source is built, so a different object filter needs
            // a new source. The last-year periods shift both bounds back a year, and AddYears
            // moves 29 February to 28 February.
            return new MeasureDataSource
            {
                Periods = periods,
                LastYearPeriods = periods.Select(p => new Period { From = p.StrictFrom.AddYears(-1), To = p.StrictTo.AddYears(-1) }).ToArray(),
                Actual = _actual.Where(row => Matches(row, objFilter)).ToList(),
                Budget = _budget.Where(row => Matches(row, objFilter)).ToList()
            };
        }

        private static bool Matches(Dictionary<string, object> row, MeasureObjectFilter filter)
        {
            // A row passes only when it matches every label the filter sets, and a null label
            // places no constraint. nameof ties each CSV column name to the filter's property
            // name.
            return Is(row, nameof(filter.Regions), filter.Regions) && Is(row, nameof(filter.Accounts), filter.Accounts)
                && Is(row, nameof(filter.ProductLines), filter.ProductLines) && Is(row, nameof(filter.WHAStatus), filter.WHAStatus)
                && Is(row, nameof(filter.Teams), filter.Teams) && Is(row, nameof(filter.TeamsReps), filter.TeamsReps);
        }

        private static bool Is(Dictionary<string, object> row, string column, string label)
        {
            // The comparison ignores case, so "north" matches "North". A set label needs the
            // column to exist in the row.
            return label == null || string.Equals((string)row[column], label, StringComparison.OrdinalIgnoreCase);
        }

        private static MeasureTreeNode BuildFlashGroup(MeasureDataSource source, MeasureSummaryGrouppingTypes grouping,
            IEnumerable<MeasureDataFilters> measures, string title)
        {
            var group = new MeasureTreeNode(title, string.Empty);
            // For Country the group holds one row per requested measure. Otherwise only the first
            // measure is used, and an empty measures list makes First throw
            // InvalidOperationException.
            group.Nodes.AddRange(grouping == MeasureSummaryGrouppingTypes.Country
                ? measures.Select(m => BuildRow(new MeasureTreeNode(m.GetDisplayName(), string.Empty), source, m, row => true))
                : BuildRows(source, grouping, measures.First()));
            return group;
        }

        private static IEnumerable<MeasureTreeNode> BuildRows(MeasureDataSource source,
            MeasureSummaryGrouppingTypes grouping, MeasureDataFilters measure)
        {
            var column = grouping.ToString();
            // Labels come from actual and budget rows together, so a label that appears only in
            // the budget still gets a row, with zero actuals.
            return source.Actual.Concat(source.Budget).Select(row => (string)row[column]).Distinct().OrderBy(label => label)
                .Select(label => BuildRow(new MeasureTreeNode(label, string.Empty), source, measure,
                    row => (string)row[column] == label))
                .ToList();
        }

        /// <summary>
        /// Fills the node with the actual sums and Budget and Last Year child rows, each with its
        /// Diff $ and Diff % rows against the actual.
        /// </summary>
        private static MeasureTreeNode BuildRow(MeasureTreeNode node, MeasureDataSource source, MeasureDataFilters measure,
            Func<Dictionary<string, object>, bool> where)
        {
            // Actual rows are aggregated twice: over Periods for this node and over
            // LastYearPeriods for the Last Year child.
            var actual = Aggregate(source.Actual.Where(where), measure, source.Periods);
            node.Data = actual;
            node.Nodes.Add(Compare(MeasureLabels.Budget, actual, Aggregate(source.Budget.Where(where), measure, source.Periods)));
            node.Nodes.Add(Compare(MeasureLabels.LastYear, actual, Aggregate(source.Actual.Where(where), measure, source.LastYearPeriods)));
            return node;
        }

        /// <summary>
        /// The measure's figure per period: the sum of the rows dated in it, or for a percentage or an
        /// average (display name holding "%" or "Avg") their mean, 0 without rows.
        /// </summary>
        private static object[] Aggregate(IEnumerable<Dictionary<string, object>> rows, MeasureDataFilters measure, Period[] periods)
        {
            var column = measure.ToString();
            var name = measure.GetDisplayName();
            var mean = name.Contains("%") || name.Contains("Avg");
            // Rows without the measure's column are dropped before bucketing, so a file lacking
            // that column yields 0 in every period.
            var dated = rows.Where(row => row.ContainsKey(column)).ToList();
            // Each period keeps rows with StrictFrom <= Date < StrictTo. For a mean,
            // DefaultIfEmpty supplies a single 0, so an empty period averages to 0 instead of
            // throwing; values 10 and 20 give 15.
            return periods.Select(p => dated
                .Where(row => (DateTime)row["Date"] >= p.StrictFrom && (DateTime)row["Date"] < p.StrictTo)
                .Select(row => (decimal)row[column]))
                .Select(values => (object)(mean ? values.DefaultIfEmpty().Average() : values.Sum())).ToArray();
        }

        /// <summary>
        /// Diff $ is actual minus the compared value per period. Diff % is (actual / compared - 1)
        /// * 100 rounded to two places, and 0 when the compared value is 0. Actual 120 against
        /// budget 100 gives 20 and 20.00, and actual 90 against 0 gives 90 and 0.
        /// </summary>
        private static MeasureTreeNode Compare(string name, object[] actual, object[] values)
        {
            var node = new MeasureTreeNode(name, string.Empty) { Data = values };
            node.Nodes.Add(new MeasureTreeNode(MeasureLabels.DiffValue, string.Empty)
            {
                Data = actual.Zip(values, (a, b) => (object)((decimal)a - (decimal)b)).ToArray()
            });
            node.Nodes.Add(new MeasureTreeNode(MeasureLabels.DiffPercentage, string.Empty)
            {
                Data = actual.Zip(values, (a, b) => (object)((decimal)b == 0 ? 0m : Math.Round(((decimal)a / (decimal)b - 1) * 100, 2))).ToArray()
            });
            return node;
        }

        private static MeasureFlashNode GetFlashNode(string title, List<object[]> data)
        {
            // Labels give each flash block its header: the block title, then the budget,
            // difference, difference-percentage and year-on-year labels. Data is used as
            // MeasureFlashGroupData built it.
            return new MeasureFlashNode
            {
                Title = title,
                Labels = new[] { title, MeasureLabels.Budget, MeasureLabels.DiffValue, MeasureLabels.DiffPercentage, MeasureLabels.Yoy },
                Data = data
            };
        }
    }
}
