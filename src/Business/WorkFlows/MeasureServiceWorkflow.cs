/*
 * Builds summary and flash report trees that compare measure values from a remote measures service
 * with their budget and last-year values. A lazily built singleton holds the service client, plus
 * the measure descriptions and filter values it fetches once at construction; every report method
 * reads these. Each report works out local time periods and converts them to UTC. It also turns an
 * object filter into coordinates and loads current, budget and last-year data points through
 * LoadData. The points are then laid out as period-aligned series in MeasureTreeNode trees, where
 * all-zero child rows are dropped and difference rows are added. Flash reports run this pipeline
 * for one week and for a month-to-date range, then group the results for display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using DraririxKernel;
using DraririxKernel.Date;
using DraririxKernel.Dataspace;
using DraririxKernel.Extensions;
using DraririxKernel.Globalization;
using DraririxKernel.Web;
using DraririxSale.MeasuresService.Contracts;
using DraririxSale.MeasuresService.Contracts.Filters;
using DraririxSale.MeasuresService.WebService.Client;
using Now.Entities;
using Now.Entities.Measure;
using DraririxSale.DataCollector.Extensions;

namespace Now.Business.WorkFlows
{
    /// <summary>
    /// Read-only after construction: all instance state is set once in the constructor, and every
    /// report call works from that cached state plus fresh service requests.
    /// </summary>
    public class MeasureServiceWorkflow
    {
        #region Instance

        /// <summary>
        /// The instance is built on first use. Building it calls the service for measure
        /// descriptions and filters, which are then cached for the life of the process. A build that
        /// fails is not kept: the next use tries again.
        /// </summary>
        private static readonly Lazy<MeasureServiceWorkflow> _instance = new Lazy<MeasureServiceWorkflow>(GetInstance, LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// With PublicationOnly, threads racing on the first read may each run the constructor and
        /// so each call the service. All callers then see the single instance that was published.
        /// </summary>
        public static MeasureServiceWorkflow Instance
        {
            get { return _instance.Value; }
        }

        private static MeasureServiceWorkflow GetInstance()
        {
            // The service address is read from the application settings; the client is shared by
            // all later calls through the singleton.
            var measuresServiceClient = new MeasuresServiceClient(NowWebConfig.MeasureApiUrl(DraririxConfig.AppSettings));
            return new MeasureServiceWorkflow(measuresServiceClient);
        }

        #endregion

        private readonly MeasuresServiceClient _measuresClient;
        /// <summary>
        /// Descriptions of every kind; entries with Kind.Measure are the reportable measures, and
        /// budget measures are found among all entries by name prefix in GetBudgetMeasure.
        /// </summary>
        private readonly IList<MeasureDescription> _measureDescriptions;
        /// <summary>
        /// Filter values for the types in _filtersTypes. GetCoordinates and GetNodeName read
        /// entries with the indexer, so they rely on those types being present here.
        /// </summary>
        private readonly IDictionary<FilterType, FilterValues> _measureFilters;

        /// <summary>
        /// The filter types requested once in the constructor to fill _measureFilters.
        /// </summary>
        private readonly FilterType[] _filtersTypes = new[]
        {
            FilterType.Region,
            FilterType.COM,
            FilterType.StockLocation,
            FilterType.StockType,
            FilterType.Team,
            FilterType.TeamCountry
        };

        /// <summary>
        /// Column labels placed after the node title in every flash node, giving five header labels
        /// per node.
        /// </summary>
        private readonly string[] _flashLabels = new[]
            {
                MeasureLabels.Budget,
                MeasureLabels.DiffValue,
                MeasureLabels.DiffPercentage,
                MeasureLabels.Yoy
            };

        /// <summary>
        /// Dimension sets sent with per-measure requests. The service returns one point list per
        /// set, and callers pair result list i with entry i, so the order here decides which
        /// section each list lands in. Entry 0 is empty and yields the totals section.
        /// </summary>
        private readonly string[][] _baseDimensions = new[]
            {
                new string[0],
                new[]{"Region"},
                new[]{"COM"},
                new[]{"OriginCountry"},
                new[]{"StockTypeGroup"},
                new[]{"TeamId"},
                new[]{"TeamCountry"}
            };

        /// <summary>
        /// Makes two blocking service calls; if either throws, the exception reaches the Lazy,
        /// which keeps no instance.
        /// </summary>
        private MeasureServiceWorkflow(MeasuresServiceClient measuresServiceClient)
        {
            _measuresClient = measuresServiceClient;
            _measureDescriptions = measuresServiceClient.GetMeasures();
            _measureFilters = measuresServiceClient.GetFilters(_filtersTypes);
        }

        #region Filters

        /// <summary>
        /// Returns six grouping nodes in a fixed order. Each one makes its own service request
        /// rather than reading the cached _measureFilters.
        /// </summary>
        public List<MeasureTreeNode> GetFilters()
        {
            return new List<MeasureTreeNode>
                {
                    GetFilterNode(MeasureSummaryGrouppingTypes.Region),
                    GetFilterNode(MeasureSummaryGrouppingTypes.Site),
                    GetFilterNode(MeasureSummaryGrouppingTypes.StockLocation),
                    GetFilterNode(MeasureSummaryGrouppingTypes.StockType),
                    GetFilterNode(MeasureSummaryGrouppingTypes.Team),
                    GetFilterNode(MeasureSummaryGrouppingTypes.TeamCountry)
                };
        }

        /// <summary>
        /// The group node carries the display name with spaces made non-breaking, and its filter is
        /// the lowercased enum name. Each child is one filter value, shown by name and filtered by
        /// its URL-encoded name. Only the first entry of the returned dictionary is read, since one
        /// filter type is requested.
        /// </summary>
        private MeasureTreeNode GetFilterNode(MeasureSummaryGrouppingTypes groupType)
        {
            var grouping = new MeasureTreeNode(groupType.GetDisplayName().Replace(" ", SpecialSymbols.NBSP), groupType.ToString().ToLower());
            var filters = _measuresClient.GetFilters(Map(groupType)).First();
            foreach (var item in filters.Value.Select(element => element.Name))
            {
                grouping.Nodes.Add(new MeasureTreeNode(item.Replace(" ", SpecialSymbols.NBSP), HttpUtility.UrlEncode(item)));
            }
            return grouping;
        }

        #endregion

        #region Summary

        /// <summary>
        /// Builds twelve consecutive periods around currentDate, plus their year-earlier
        /// counterparts, for the chosen granularity. The measures argument is the "section|measure"
        /// string made by GetFilter. When the split yields parts, the per-measure view is built;
        /// otherwise the all-measures view is. The measure name is passed only when there are
        /// exactly two parts, so "All|X" gives "X".
        /// </summary>
        public List<MeasureTreeNode> GetSummary(MeasureSummaryPeriods period, string measures, DateTime currentDate, MeasureObjectFilter objFilter, MeasureBudgetTypes budgetType)
        {
            // Drops the incoming DateTimeKind so the date is treated as a plain wall-clock value
            // by the period builders and by the later time-zone conversion.
            var today = DateTime.SpecifyKind(currentDate, DateTimeKind.Unspecified);

            var measurePeriod = Map(period);

            var coordinates = GetCoordinates(objFilter, _measureFilters);

            var localPeriods = GetLocalPeriods(measurePeriod, today);

            // Periods are built in local time so names and boundaries follow the local calendar.
            // Only the copies sent to the service are converted to UTC.
            var periods = localPeriods.Select(p => p.ToUniversalTime(TimeZoneHelper.Default)).ToList();

            // Last-year periods are derived from the local periods, one for one, so both lists
            // have the same length and index i in each refers to matching periods.
            var lastYearPeriods =
                localPeriods.Select(p => GetLastYearPeriod(measurePeriod, p)).Select(
                    p => p.ToUniversalTime(TimeZoneHelper.Default)).ToList();

            var periodNames = GetPeriodNames(measurePeriod, localPeriods);
            var formatter = GetFormatter(measurePeriod);
            // The formatter returns object, but every shown formatter builds a string, so the cast
            // and the later IndexOf match the period names.
            var currentPeriod = (string)formatter(today);
            var periodNameCasted = periodNames.Cast<string>().ToList();
            var currentIndex = periodNameCasted.IndexOf(currentPeriod);
            // Sorts on the period before the current one, clamped at 0. If today's name sits at
            // index 5, rows are ordered by column 4; a name found at index 0 or not found (-1)
            // gives column 0.
            currentIndex = currentIndex <= 0 ? 0 : currentIndex - 1;
            var filters = measures.SafeSplit('|');
            return filters.IsAny()
                             ? GetSummaryMeasure(measurePeriod, periods, lastYearPeriods, periodNames, coordinates, filters.Count() == 2 ? filters[1] : null, currentIndex, budgetType)
                             : GetSummaryGlobal(measurePeriod, periods, lastYearPeriods, periodNames, coordinates, budgetType);
        }

        /// <summary>
        /// Requests every measure with a single empty dimension set, so each of the three data sets
        /// holds one list of totals. One subtree is then built per measure under a root whose Data
        /// is the header row of period names.
        /// </summary>
        private List<MeasureTreeNode> GetSummaryGlobal(MeasurePeriod period, List<Period> periods, List<Period> lastYearPeriods, object[] periodNames, Coordinate[] coordinates, MeasureBudgetTypes budgetType)
        {
            var dimensions = new[]
            {
                new String[]{}
            };

            var allMeasures = _measureDescriptions.Where(
                    x => x.Kind == Kind.Measure)
                .Select(
                    x => x.Value).ToArray();
            // Budget names line up by index with allMeasures; a measure with no budget counterpart
            // gets "", which LoadData drops from the request.
            var budgetMeasures = allMeasures.Select(m => GetBudgetMeasure(_measureDescriptions, m, budgetType)).ToArray();

            // One request covers the whole span, from the first period's start to the last
            // period's end. ExtractSeries later splits it back into periods by start time.
            var fromExact = periods.First().StrictFrom;
            var toExact = periods.Last().StrictTo;
            var lastYearFromExact = lastYearPeriods.First().StrictFrom;
            var lastYearToExact = lastYearPeriods.Last().StrictTo;

            var dataSets = LoadData(period, fromExact, toExact,
                lastYearFromExact, lastYearToExact,
                allMeasures, budgetMeasures,
                dimensions, coordinates);

            var root = new MeasureTreeNode(GetSummarySectionName(MeasureSummarySections.All), String.Empty)
                {
                    Data = periodNames
                };

            for (int i = 0; i < allMeasures.Count(); ++i)
            {
                var measure = allMeasures[i];
                var budgetMeasure = budgetMeasures[i];
                // Always found, because allMeasures was drawn from this same list.
                var measureDisplayName =
                    this._measureDescriptions.First(
                        m =>
                        Object.Equals(
                            measure,
                            m.Value)).Name;
                // First() takes the only list in each set, since a single dimension set was
                // requested.
                root.Nodes.AddRange(
                    GetSummary(periods, lastYearPeriods, 
                        dataSets.Current.First(),
                        dataSets.Budget.First(),
                        dataSets.LastYear.First(),
                        measure,
                        budgetMeasure,
                        measureDisplayName));
            }

            return new List<MeasureTreeNode>
            {
                root
            };
        }

        /// <summary>
        /// Builds seven sections for one measure, one per _baseDimensions entry. Each section has a
        /// header node whose Data is the period names and one child per dimension value, sorted on
        /// column currentIndex.
        /// </summary>
        private List<MeasureTreeNode> GetSummaryMeasure(MeasurePeriod period, List<Period> periods, List<Period> lastYearPeriods, object[] periodNames, Coordinate[] coordinates, string measureName, int currentIndex, MeasureBudgetTypes budgetType)
        {
            var allMeasures = _measureDescriptions;
            var measureDescription = allMeasures.FirstOrDefault(
                x => Object.Equals(
                    measureName,
                    x.Value) && x.Kind == Kind.Measure);
            // Falls back to the raw measure name when no description of Kind.Measure carries that
            // value.
            var measureDisplayName = measureDescription == null ? measureName : measureDescription.Name;


            var budgetMeasure = GetBudgetMeasure(allMeasures, measureName, budgetType);

            var fromExact = periods.First().StrictFrom;
            var toExact = periods.Last().StrictTo;
            var lastYearFromExact = lastYearPeriods.First().StrictFrom;
            var lastYearToExact = lastYearPeriods.Last().StrictTo;

            var dataSets = LoadData(period, fromExact, toExact,
                lastYearFromExact, lastYearToExact,
                new[] { measureName }, new[] { budgetMeasure },
                _baseDimensions, coordinates);

            var result = new List<MeasureTreeNode>();
            for (int i = 0; i < _baseDimensions.Count(); ++i)
            {
                // Entry 0 gives a null dimension. GetDimensionName then returns null, so the
                // header uses the measure name, and GetSummaryForMeasure names the single row
                // "Total".
                var dimension = _baseDimensions[i].Length == 0 ? null : _baseDimensions[i][0];
                var root = new MeasureTreeNode(GetDimensionName(dimension) ?? measureDisplayName, String.Empty)
                    {
                        Data = periodNames
                    };
                root.Nodes.AddRange(
                    GetSummaryForMeasure
                    (periods, lastYearPeriods,
                     dataSets.Current[i],
                     dataSets.Budget[i],
                     dataSets.LastYear[i],
                     measureName,
                     budgetMeasure,
                     dimension,
                     _measureFilters,
                     currentIndex)
                    );
                // A placeholder child keeps every section non-empty when no dimension value had
                // data.
                if (root.Nodes.Count == 0)
                    root.Nodes.Add(new MeasureTreeNode(String.Empty,String.Empty));
                result.Add(root);
            }
            return result;
        }

        /// <summary>
        /// Builds one measure tree: the root holds the current series, child 0 the budget series
        /// and child 1 the last-year series, aligned to lastYearPeriods. The children must be added
        /// before their Data is set by index. CleanZeros runs before CountDiffs so that difference
        /// rows are only added under children that survive.
        /// </summary>
        private IEnumerable<MeasureTreeNode> GetSummary(
            List<Period> periods,List<Period> lastYearPeriods, 
            IEnumerable<DataPoint> current, 
            IEnumerable<DataPoint> budget, 
            IEnumerable<DataPoint> lastYear, 
            string measure,string budgetMeasure, string displayName)
        {
            var result = new List<MeasureTreeNode>();
            var root = new MeasureTreeNode(displayName, String.Empty);
            root.Nodes.Add(new MeasureTreeNode(MeasureLabels.Budget, String.Empty));
            root.Nodes.Add(new MeasureTreeNode(MeasureLabels.LastYear, String.Empty));
            root.Data = ExtractSeries(periods, current, measure);
            root.Nodes[0].Data = ExtractSeries(periods, budget, budgetMeasure);
            root.Nodes[1].Data = ExtractSeries(lastYearPeriods, lastYear, measure);
            result.Add(CountDiffs(CleanZeros(root)));
            return result;
        }

        #endregion

        #region Flash

        /// <summary>
        /// The week is resolved in the current culture by YearWeekDayToDateTime, and last year's
        /// period uses the same week number in year - 1. Week and month-to-date trees are built,
        /// then Normalize runs on the group data. With no measure, one "All" block is returned.
        /// With a measure, seven blocks are returned, one per grouping type; for any grouping but
        /// All, GetFlashData titles the block from the grouping itself.
        /// </summary>
        public List<MeasureFlashData> GetFlash(int year, int week, string measures, DateTime currentDate, MeasureObjectFilter objFilter, MeasureBudgetTypes budgetType)
        {
            var filters = measures.SafeSplit('|');
            // A measure is taken only from a two-part "section|measure" string; anything else
            // means all measures.
            string measure = filters.Count() == 2 ? filters[1] : null;
            var currentPeriods = GetWeekPeriod(year, week);
            var lastYearPeriods = GetWeekPeriod(year - 1, week);

            var flashData = new MeasureFlashGroupsData
                {
                    Week = GetFlashWeekData(currentPeriods, lastYearPeriods, currentDate, objFilter,budgetType, measure),
                    Mtd = GetFlashMonthData(currentPeriods, lastYearPeriods, currentDate, objFilter, budgetType, measure),
                    Filters = measure.IsNullOrTrimEmpty() ? _measureDescriptions.Where(x => x.Kind == Kind.Measure) : _measureDescriptions.Where(x => object.Equals(measure,x.Value) && x.Kind == Kind.Measure)
                };
            flashData.Normalize();
            if (measure.IsNullOrTrimEmpty())
                return new List<MeasureFlashData>()
                {
                    GetFlashData(MeasureSummaryGrouppingTypes.All, MeasureSummarySections.All.GetDisplayName(), week, year, flashData)
                };
            return new List<MeasureFlashData>()
                {
                    GetFlashData(MeasureSummaryGrouppingTypes.All, MeasureSummarySections.All.GetDisplayName(), week, year, flashData),
                    GetFlashData(MeasureSummaryGrouppingTypes.Region, MeasureSummaryGrouppingTypes.Region.GetDisplayName(), week, year, flashData),
                    GetFlashData(MeasureSummaryGrouppingTypes.Site, MeasureSummaryGrouppingTypes.Site.GetDisplayName(), week, year, flashData),
                    GetFlashData(MeasureSummaryGrouppingTypes.StockLocation, MeasureSummaryGrouppingTypes.StockLocation.GetDisplayName(), week, year, flashData),
                    GetFlashData(MeasureSummaryGrouppingTypes.StockType, MeasureSummaryGrouppingTypes.StockType.GetDisplayName(), week, year,flashData),
                    GetFlashData(MeasureSummaryGrouppingTypes.Team, MeasureSummaryGrouppingTypes.StockType.GetDisplayName(), week, year,flashData),
                    GetFlashData(MeasureSummaryGrouppingTypes.TeamCountry, MeasureSummaryGrouppingTypes.StockType.GetDisplayName(), week, year,flashData)
                };
         }

        /// <summary>
        /// Each period list holds the single week, so periodNames has one entry. IndexOf then
        /// yields 0 or -1, and after clamping currentIndex is always 0.
        /// </summary>
        private List<MeasureTreeNode> GetFlashWeekData(List<Period> currentPeriods, List<Period> lastYearPeriods, DateTime currentDate, MeasureObjectFilter objFilter, MeasureBudgetTypes budgetType, string measure = null)
        {
            var periods = currentPeriods.Select(p => p.ToUniversalTime(TimeZoneHelper.Default)).ToList();
            var universalLastYearPeriods = lastYearPeriods.Select(p => p.ToUniversalTime(TimeZoneHelper.Default)).ToList();

            var coordinates = GetCoordinates(objFilter, _measureFilters);

            var periodNames = GetPeriodNames(MeasurePeriod.Week, currentPeriods);
            if (measure.IsNullOrTrimEmpty())
                return GetSummaryGlobal(MeasurePeriod.Week, periods, universalLastYearPeriods, periodNames, coordinates, budgetType);

            var formatter = GetFormatter(MeasurePeriod.Week);
            var currentPeriod = (string)formatter(currentDate);
            var periodNameCasted = periodNames.Cast<string>().ToList();
            var currentIndex = periodNameCasted.IndexOf(currentPeriod);
            currentIndex = currentIndex <= 0 ? 0 : currentIndex - 1;
            return GetSummaryMeasure(MeasurePeriod.Week, periods, universalLastYearPeriods, periodNames, coordinates, measure, currentIndex, budgetType);
        }

        /// <summary>
        /// Spans from the first of the week's starting month to the end of the week; a week that
        /// runs into the next month takes the whole starting month instead. The same rule is
        /// applied to last year's week.
        /// </summary>
        private List<MeasureTreeNode> GetFlashMonthData(List<Period> currentPeriods, List<Period> lastYearPeriods, DateTime currentDate, MeasureObjectFilter objFilter, MeasureBudgetTypes budgetType, string measure = null)
        {
            // whole month to date
            var period = currentPeriods.First();
            // If the week runs from the 10th to the 17th of one month, days is 16, so the range is
            // the 1st to the 17th. A week from the 28th that ends in the next month uses the full
            // length of the starting month, say 30 days, giving the 1st of that month to the 1st
            // of the next.
            var monthToDateDays = period.StrictFrom.Month == period.StrictTo.Month ? period.StrictTo.Day - 1 : DateTime.DaysInMonth(period.StrictFrom.Year, period.StrictFrom.Month);
            List<Period> monthToDatePeriods = new List<Period>()
                {
                    new Period()
                        {
                            From = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, 1), 
                            To = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, 1).AddDays(monthToDateDays)
                        }
                };

            // same month to date last year
            period = lastYearPeriods.First();
            // The same calculation on last year's week, so each year's range follows its own
            // calendar.
            var lastYearMonthToDateDays = period.StrictFrom.Month == period.StrictTo.Month ? period.StrictTo.Day - 1 : DateTime.DaysInMonth(period.StrictFrom.Year, period.StrictFrom.Month);
            List<Period> lastYearMonthToDatePeriods = new List<Period>()
                {
                    new Period()
                        {
                            From = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, 1), 
                            To = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, 1).AddDays(lastYearMonthToDateDays)
                        }
                };

            var periods = monthToDatePeriods.Select(p => p.ToUniversalTime(TimeZoneHelper.Default)).ToList();
            var universalLastYearPeriods = lastYearMonthToDatePeriods.Select(p => p.ToUniversalTime(TimeZoneHelper.Default)).ToList();

            var coordinates = GetCoordinates(objFilter, _measureFilters);

            // A single month period gives one name, so currentIndex again always ends up 0.
            var periodNames = GetPeriodNames(MeasurePeriod.Month, monthToDatePeriods);
            if (measure.IsNullOrTrimEmpty())
                return GetSummaryGlobal(MeasurePeriod.Month, periods, universalLastYearPeriods, periodNames, coordinates, budgetType);

            var formatter = GetFormatter(MeasurePeriod.Month);
            var currentPeriod = (string)formatter(currentDate);
            var periodNameCasted = periodNames.Cast<string>().ToList();
            var currentIndex = periodNameCasted.IndexOf(currentPeriod);
            currentIndex = currentIndex <= 0 ? 0 : currentIndex - 1;
            return GetSummaryMeasure(MeasurePeriod.Month, periods, universalLastYearPeriods, periodNames, coordinates, measure, currentIndex, budgetType);
        }

        /// <summary>
        /// Regroups the week and month-to-date data for one grouping type. Three flash nodes are
        /// built: "Week NN", then "&lt;month&gt; MTD" and "&lt;month&gt; RR". The month is taken
        /// from the start of the culture's week period, e.g. week 7 is titled "Week 07".
        /// </summary>
        private MeasureFlashData GetFlashData(MeasureSummaryGrouppingTypes groupping, string mainTitle, int week, int year, MeasureFlashGroupsData data)
        {
            var groupData = data.GroupBy(groupping, week, year);
            List<MeasureFlashNode> nodes = new List<MeasureFlashNode>();
            nodes.Add(GetFlashNode("Week " + week.ToString("00"), groupData.WeekNodes));
            
            Period weekPeriod = CultureHelper.GetWeekPeriod(year, week);
            nodes.Add(GetFlashNode(CultureHelper.MonthName(weekPeriod.StrictFrom) + SpecialSymbols.NBSP + "MTD", groupData.MtdNodes));
            nodes.Add(GetFlashNode(CultureHelper.MonthName(weekPeriod.StrictFrom) + SpecialSymbols.NBSP + "RR", groupData.RrNodes));

            return new MeasureFlashData
                {
                    Title = groupping == MeasureSummaryGrouppingTypes.All ? mainTitle : groupping.GetDisplayName(),
                    Labels = groupData.Labels,
                    Nodes = nodes.ToArray()
                };
        }

        /// <summary>
        /// The header labels are the node title followed by the four _flashLabels entries.
        /// </summary>
        public MeasureFlashNode GetFlashNode(string nodeTitle, List<object[]> nodeData)
        {
            List<string> nodeLabels = new List<string>(){nodeTitle};
            nodeLabels.AddRange(_flashLabels);
            return new MeasureFlashNode()
            {
                Title = nodeTitle,
                Labels = nodeLabels.ToArray(),
                Data = nodeData
            };
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// For weeks, returns the 7-day period of the same week number one year earlier, starting
        /// on a Monday. Every other granularity shifts both ends back one year.
        /// </summary>
        private static Period GetLastYearPeriod(MeasurePeriod measurePeriod, Period period)
        {
            switch (measurePeriod)
            {
                case MeasurePeriod.Week:

                    // Shifts back a year, snaps to that week's Monday, then moves by the
                    // difference in week numbers. If the period starts in week 12 and that Monday
                    // is in week 11, it moves forward 7 days.
                    var lastYearStart = period.StrictFrom.AddYears(-1);
                    var lastYearMonday = GetMonday(lastYearStart);
                    lastYearStart = lastYearMonday.AddDays(7 * (CultureHelper.GetWeekOfYear(period.StrictFrom) - CultureHelper.GetWeekOfYear(lastYearMonday)));

                    // year-on-year query for same previous year's week #
                    return new Period
                        {
                            From = lastYearStart,
                            To = lastYearStart.AddDays(7)
                        };
            }

            return new Period
                {
                    From = period.StrictFrom.AddYears(-1),
                    To = period.StrictTo.AddYears(-1)
                };
        }

        /// <summary>
        /// One name per period, formatted from its start date.
        /// </summary>
        private static object[] GetPeriodNames(MeasurePeriod period, List<Period> periods)
        {
            var formatter = GetFormatter(period);

            var periodNames = new object[periods.Count()];
            for (int i = 0; i < periodNames.Length; i++)
            {
                periodNames[i] = formatter(periods[i].StrictFrom);
            }
            return periodNames;
        }

        /// <summary>
        /// Day names are a two-digit day and the month name, week names are the two-digit week
        /// number, and month names are the month name. Any other value throws.
        /// </summary>
        private static Func<DateTime, object> GetFormatter(MeasurePeriod period)
        {
            switch (period)
            {
                case MeasurePeriod.Day:
                    return date => date.Day.ToString("00") + " " + date.MonthName();
                case MeasurePeriod.Week:
                    return date => date.GetWeekOfYear().ToString("00");
                case MeasurePeriod.Month:
                    return date => date.MonthName();
                default:
                    throw new ArgumentOutOfRangeException("period");
            }
        }

        /// <summary>
        /// Always twelve periods; the granularity decides where they start through
        /// GetPeriodBuilder.
        /// </summary>
        private List<Period> GetLocalPeriods(MeasurePeriod period, DateTime date)
        {
            var periods = new List<Period>(); 
            var periodBuilder = GetPeriodBuilder(period, date);
            const int periodsCnt = 12;

            for (int i = 0; i < periodsCnt; ++i)
            {
                periods.Add(periodBuilder(i));
            }
            return periods;
        }

        private List<Period> GetWeekPeriod(int year, int week)
        {
            var period = new Period()
            {
                From = YearWeekDayToDateTime(year, week,DayOfWeek.Monday),
                To = YearWeekDayToDateTime(year, week,DayOfWeek.Sunday).AddDays(1),
            };
            return new List<Period>
                {
                    period
                };
        }

        /// <summary>
        /// Day: starts 7 + day-of-week days back, capped at 11 (Sunday is 0). On a Wednesday delta
        /// is 10, giving today-10 up to tomorrow; from Thursday on it is 11, ending today. Week:
        /// starts five weeks before this week's Monday, so index 5 is the current week. Month: the
        /// twelve months from 1 July of the current fiscal year, so a date in March starts at the
        /// previous July.
        /// </summary>
        private Func<int,Period> GetPeriodBuilder(MeasurePeriod period, DateTime today)
        {
            switch (period)
            {
                case MeasurePeriod.Day:
                    var dayOfWeek = (int)today.DayOfWeek;
                    var delta = 7 + dayOfWeek;
                    if (delta > 11) delta = 11;
                    return i => new Period
                        {
                            From = today.AddDays(i - delta),
                            To = today.AddDays(i - delta + 1)
                        };
                case MeasurePeriod.Week:
                    DateTime start = GetMonday(today);
                    return i => new Period
                        {
                            From = start.AddDays(7 * (i - 5)),
                            To = start.AddDays(7 * (i - 4))
                        };
                case MeasurePeriod.Month:
                    DateTime fiscalYearStart = today.Month >= 7 ? new DateTime(today.Year, 07, 01) : new DateTime(today.Year - 1, 07, 01);
                    return i => new Period
                        {
                            From = fiscalYearStart.AddMonths(i),
                            To = fiscalYearStart.AddMonths(i + 1)
                        };
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Monday maps to itself, Saturday moves back 5 days, and Sunday's diff of 1 becomes -6,
        /// mapping it to the preceding Monday rather than the next one.
        /// </summary>
        private static DateTime GetMonday(DateTime today)
        {
            var diff = 1 - (int) today.DayOfWeek;
            if (diff > 0) diff -= 7;
            return today.AddDays(diff);
        }

        /// <summary>
        /// Like GetSummaryMeasure, but each dimension's three data sets are reduced to one point
        /// each. That point holds the sum of the measure values, is keyed by the dimension name (or
        /// the measure name when there is none) and has StartTime set to the range start. These
        /// totals are then passed through GetSummaryForMeasure.
        /// </summary>
        private List<MeasureTreeNode> GetFlashMeasure(MeasurePeriod period, List<Period> periods, List<Period> lastYearPeriods, object[] periodNames, Coordinate[] coordinates, string measureName, IDictionary<FilterType, FilterValues> filters, int currentIndex, MeasureBudgetTypes budgetType)
        {
            var allMeasures = _measureDescriptions;
            var measureDescription = allMeasures.FirstOrDefault(
                x => Object.Equals(
                    measureName,
                    x.Value) && x.Kind == Kind.Measure);
            var measureDisplayName = measureDescription == null ? measureName : measureDescription.Name;


            var budgetMeasure = GetBudgetMeasure(allMeasures, measureName, budgetType);

            var fromExact = periods.First().StrictFrom;
            var toExact = periods.Last().StrictTo;
            var lastYearFromExact = lastYearPeriods.First().StrictFrom;
            var lastYearToExact = lastYearPeriods.Last().StrictTo;

            var dataSets = LoadData(period, fromExact, toExact,
                lastYearFromExact, lastYearToExact,
                new[] { measureName }, new[] { budgetMeasure },
                _baseDimensions, coordinates);

            var result = new List<MeasureTreeNode>();
            for (int i = 0; i < _baseDimensions.Count(); ++i)
            {
                var dimension = _baseDimensions[i].Length == 0 ? null : _baseDimensions[i][0];
                var root = new MeasureTreeNode(GetDimensionName(dimension) ?? measureDisplayName, String.Empty)
                {
                    Data = periodNames
                };

                var currentTotals = new List<DataPoint>
                    {
                        new DataPoint()
                            .Set(dimension ?? measureName, dataSets.Current[i].Sum(point=> Convert.ToDecimal(point[measureName])))
                            .Set("StartTime", fromExact)

                    };
                var budgetTotals = new List<DataPoint>
                    {
                        new DataPoint()
                            .Set(dimension ?? budgetMeasure, dataSets.Budget[i].Sum(point => Convert.ToDecimal(point[budgetMeasure])))
                            .Set("StartTime", fromExact)

                    };
                var lastYearTotals = new List<DataPoint>
                    {
                        new DataPoint()
                            .Set(dimension ?? measureName, dataSets.LastYear[i].Sum(point => Convert.ToDecimal(point[measureName])))
                            .Set("StartTime", lastYearFromExact)

                    };

                root.Nodes.AddRange(
                        GetSummaryForMeasure
                            (periods, lastYearPeriods,
                                currentTotals,budgetTotals,lastYearTotals,
                                measureName,
                                budgetMeasure,
                                dimension,
                                filters,
                                currentIndex)
                    );

                if (root.Nodes.Count == 0)
                    root.Nodes.Add(new MeasureTreeNode(String.Empty, String.Empty));
                result.Add(root);
            }
            return result;
        }

        /// <summary>
        /// Makes one row per distinct dimension value found in any of the three sets. Each row has
        /// the current series with Budget and LastYear children, and the rows are sorted descending
        /// on column currentIndex. A null dimension becomes "", which GetNodeName reports as
        /// "Total". The copy loop indexes all three series by the current series' length, so
        /// lastYearPeriods must be at least as long as periods; every caller passes lists built one
        /// to one.
        /// </summary>
        public IEnumerable<MeasureTreeNode> GetSummaryForMeasure(
            List<Period> periods,List<Period> lastYearPeriods, 
            List<DataPoint> current, 
            List<DataPoint> budget, 
            List<DataPoint> lastYear, 
            string measure,string budgetMeasure, 
            string dimension,IDictionary<FilterType, FilterValues> filters,
            int currentIndex)
        {
            var result = new List<MeasureTreeNode>();
            dimension = dimension ?? "";
            var groups = GetGroups(current, budget, lastYear, dimension);

            foreach (var key in groups)
            {
                var root = new MeasureTreeNode(GetNodeName(dimension, key, filters), String.Empty);
                root.Nodes.Add(new MeasureTreeNode(MeasureLabels.Budget, String.Empty));
                root.Nodes.Add(new MeasureTreeNode(MeasureLabels.LastYear, String.Empty));
                // Object.Equals is used for the key match so a null group key matches points whose
                // dimension value is null.
                var currentSeries = ExtractSeries(periods, current.Where(dp => Object.Equals(key, dp[dimension])), measure);
                var budgetSeries = ExtractSeries(periods, budget.Where(dp => Object.Equals(key, dp[dimension])), budgetMeasure);
                var lastYearSeries = ExtractSeries(lastYearPeriods, lastYear.Where(dp => Object.Equals(key, dp[dimension])), measure);

                var count = currentSeries.Count();
                root.Data = new object[count];
                root.Nodes[0].Data = new object[count];
                root.Nodes[1].Data = new object[count];

                for (int i = 0; i < count; ++i)
                {
                    ((object[])root.Data)[i] = currentSeries[i];
                    ((object[])root.Nodes[0].Data)[i] = budgetSeries[i];
                    ((object[])root.Nodes[1].Data)[i] = lastYearSeries[i];
                }
                // CleanZeros drops all-zero Budget or LastYear children before CountDiffs adds the
                // difference rows under the ones left.
                result.Add(CountDiffs(CleanZeros(root)));
            }
            return SortByDescending(result, currentIndex);
        }

        /// <summary>
        /// Sorts the list in place; the comparer takes the second node first, which gives
        /// descending order. The values in column currentIndex are read as decimals, with null
        /// counting as zero.
        /// </summary>
        private static IEnumerable<MeasureTreeNode> SortByDescending(List<MeasureTreeNode> nodes, int currentIndex)
        {
            if (nodes.Count == 0 || nodes.Count == 1)
                return nodes;
            nodes.Sort(delegate(MeasureTreeNode node, MeasureTreeNode treeNode)
                {
                    return Convert.ToDecimal(((object[])treeNode.Data)[currentIndex]).CompareTo(Convert.ToDecimal(((object[])node.Data)[currentIndex]));
                });

            return nodes;
        }

        #endregion

        #region Menu

        public object GetFlashMenu()
        {
            return GetSummaryMenu();
        }

        /// <summary>
        /// Returns an "All" entry with filter "/", then a section node with one child per measure.
        /// Each child's filter is "All|&lt;value&gt;", which GetSummary and GetFlash later split on
        /// '|'.
        /// </summary>
        public object GetSummaryMenu()
        {
            var data = new List<MeasureTreeNode>();
            var node = new MeasureTreeNode("All", "/");
            data.Add(node);

            node = new MeasureTreeNode(GetSummarySectionName(MeasureSummarySections.All), String.Empty);
            var list = _measureDescriptions.Where(
                    x => x.Kind == Kind.Measure);
            foreach (var m in list)
            {
                node.Nodes.Add(GetFilteredTreeNode(MeasureSummarySections.All, m));
            }
            data.Add(node);
            return data;
        }

        private static string GetNameByFilter(MeasureDescription measureFilter)
        {
            return measureFilter.Name.Replace(" ", SpecialSymbols.NBSP);
        }

        private static MeasureTreeNode GetFilteredTreeNode(MeasureSummarySections measureSummarySections, MeasureDescription measureDataFilters)
        {
            return new MeasureTreeNode(GetNameByFilter(measureDataFilters), GetFilter(measureSummarySections, measureDataFilters));
        }

        private static string GetFilter(MeasureSummarySections measureSummarySections, MeasureDescription measureDataFilters)
        {
            return measureSummarySections + "|" + measureDataFilters.Value;
        }

        #endregion

        #region HelperMethods

        /// <summary>
        /// Maps the dimension keys of _baseDimensions to section headings. A null key stays null so
        /// callers can fall back to the measure name, and unknown keys are returned unchanged.
        /// </summary>
        private string GetDimensionName(string dimension)
        {
            if (dimension != null)
            {

                switch (dimension)
                {
                    case "COM":
                        return "Web Site";
                    case "Region":
                        return "Region";
                    case "StockTypeGroup":
                        return "Stock Types";
                    case "OriginCountry":
                        return "Stock Locations";
                    case "TeamId":
                        return "Teams";
                    case "TeamCountry":
                        return "Team Country";
                }
            }
            return dimension;
        }

        /// <summary>
        /// A dimension of "" gives "Total" and a null group gives "Undefined". For COM and TeamId
        /// the value is looked up in the cached filters to show its name, matched
        /// case-insensitively on the key. Any other value is shown with ToString.
        /// </summary>
        private string GetNodeName(string dimension, object group, IDictionary<FilterType, FilterValues> filters)
        {
            if (string.IsNullOrEmpty(dimension)) return "Total";
            if (group == null) return "Undefined";
            FilterValues filter = null;
            switch (dimension.ToUpper())
            {
                case "COM":
                    filter = filters[FilterType.COM];
                    break;
                case "TEAMID":
                    filter = filters[FilterType.Team];
                    break;
            }
            if (filter != null)
            {
                var item = filter.FirstOrDefault(s => Object.Equals(s.Value, group));
                if (item != null)
                {
                    return item.Name;
                }
            }
            return group.ToString();
        }

        /// <summary>
        /// Union yields keys in first-seen order, taking current values first, then budget, then
        /// last year. The caller re-sorts them afterwards.
        /// </summary>
        private IEnumerable<object> GetGroups(IEnumerable<DataPoint> current, IEnumerable<DataPoint> budget,
                                              IEnumerable<DataPoint> lastYear, string dimension)
        {
            return current.GroupBy(dp => dp[dimension]).Select(grouping => grouping.Key).
                Union(budget.GroupBy(dp => dp[dimension]).Select(grouping => grouping.Key)).
                Union(lastYear.GroupBy(dp => dp[dimension]).Select(grouping => grouping.Key)).Distinct();
        }

        /// <summary>
        /// Drops blank measure names before requesting. If none remain, it substitutes the same
        /// empty list instance once per dimension set, so callers can still index the result by
        /// dimension position. Current and budget use the same range; last year uses its own range
        /// with the current measure names.
        /// </summary>
        private MeasureServiceDataSource LoadData(MeasurePeriod measurePeriod,
            DateTime from, DateTime to,
            DateTime lastYearFrom, DateTime lastYearTo,
            IEnumerable<string> measures, IEnumerable<string> budgetMeasures,
            String[][] dimensions, Coordinate[] coordinates)
        {

            MeasureServiceDataSource dataSource = new MeasureServiceDataSource();
            string[] measuresArray = measures.Where(m => !string.IsNullOrWhiteSpace(m)).ToArray();
            dataSource.Current = measuresArray.Any() ? 
                _measuresClient.GetSeries(measurePeriod, from, to, measuresArray, dimensions, coordinates)
                :
                Enumerable.Repeat(new List<DataPoint>(), dimensions.Length).ToList();

            string[] budgetMeasuresArray = budgetMeasures.Where(m => !string.IsNullOrWhiteSpace(m)).ToArray();
            dataSource.Budget = budgetMeasuresArray.Any()
                                    ? 
                                    _measuresClient.GetSeries(measurePeriod, from, to, budgetMeasuresArray, dimensions, coordinates)
                                    :
                                    Enumerable.Repeat(new List<DataPoint>(), dimensions.Length).ToList();

            dataSource.LastYear = measuresArray.Any()
                                        ? 
                                        _measuresClient.GetSeries(measurePeriod, lastYearFrom, lastYearTo, measuresArray, dimensions, coordinates)
                                        :
                                        Enumerable.Repeat(new List<DataPoint>(), dimensions.Length).ToList();
           
            return dataSource;
        }

        /// <summary>
        /// Returns one value per period, taken from the first point whose StartTime equals the
        /// period's StrictFrom exactly. A period with no point, or a point with a null measure
        /// value, gets 0m.
        /// </summary>
        private object[] ExtractSeries(List<Period> periods, IEnumerable<DataPoint> points, string measure)
        {
            var result = new object[periods.Count];
            var convertedPoints = points.Select(dp => new { StartTime = dp["StartTime"], Measure = dp[measure] ?? new Decimal(0) }).ToList();
            for (int i = 0; i < result.Length; ++i)
            {
                var startTime = periods[i].StrictFrom;
                var currentPoint = convertedPoints.FirstOrDefault(e => Object.Equals(e.StartTime, startTime));
                result[i] = currentPoint == null ? new Decimal(0) : currentPoint.Measure ;
            }
            return result;
        }

        /// <summary>
        /// Each non-null filter name is matched case-insensitively against the cached filter names,
        /// and the matching value becomes a coordinate on the dimension key used in
        /// _baseDimensions. A name with no match makes First throw InvalidOperationException.
        /// </summary>
        private Coordinate[] GetCoordinates(MeasureObjectFilter objFilter, IDictionary<FilterType, FilterValues> dictionary)
        {
            var coordinates = new List<Coordinate>();
            if (objFilter.Region != null)
                coordinates.Add(new Coordinate("Region", dictionary[FilterType.Region].First(x => String.Equals(x.Name, objFilter.Region, StringComparison.InvariantCultureIgnoreCase)).Value));
            if (objFilter.Site != null)
                coordinates.Add(new Coordinate("COM", dictionary[FilterType.COM].First(x => String.Equals(x.Name, objFilter.Site, StringComparison.InvariantCultureIgnoreCase)).Value));
            if (objFilter.StockLocation != null)
                coordinates.Add(new Coordinate("OriginCountry", dictionary[FilterType.StockLocation].First(x => String.Equals(x.Name, objFilter.StockLocation, StringComparison.InvariantCultureIgnoreCase)).Value));
            if (objFilter.StockType != null)
                coordinates.Add(new Coordinate("StockTypeGroup", dictionary[FilterType.StockType].First(x => String.Equals(x.Name, objFilter.StockType, StringComparison.InvariantCultureIgnoreCase)).Value));
            if (objFilter.Team != null)
                coordinates.Add(new Coordinate("TeamId", dictionary[FilterType.Team].First(x => String.Equals(x.Name, objFilter.Team, StringComparison.InvariantCultureIgnoreCase)).Value));
            if (objFilter.TeamCountry != null)
                coordinates.Add(new Coordinate("TeamCountry", dictionary[FilterType.TeamCountry].First(x => String.Equals(x.Name, objFilter.TeamCountry, StringComparison.InvariantCultureIgnoreCase)).Value));
            return coordinates.ToArray();
        }

        #endregion

        #region MeasureDescription

        /// <summary>
        /// Looks for a description named prefix + measure, case-insensitively, among all kinds,
        /// e.g. "BudgetX" for NowBudget and measure "X". Returns the stored value, or "" when none
        /// matches. Other budget types use an empty prefix and so match the measure itself.
        /// </summary>
        private static string GetBudgetMeasure(IEnumerable<MeasureDescription> allMeasures, string measure, MeasureBudgetTypes budgetType)
        {
            string name = string.Empty;

            switch (budgetType)
            {
                case MeasureBudgetTypes.BuyersBudget:
                    name = "BuyersBudget";
                    break;
                case MeasureBudgetTypes.NowBudget:
                    name = "Budget";
                    break;
            }
            return allMeasures.Where(
                m =>
                m.Value.Equals(name + measure,
                               StringComparison.InvariantCultureIgnoreCase)).Select(
                                   m => m.Value).FirstOrDefault() ?? "";
        }

        #endregion

        /// <summary>
        /// Returns a copy holding the same name, filter and data. It keeps only those direct
        /// children with at least one non-zero value; the root is kept even when all zeros, and
        /// grandchildren are carried along untouched.
        /// </summary>
        private static MeasureTreeNode CleanZeros(MeasureTreeNode node)
        {
            var newNode = new MeasureTreeNode(node.Name, node.Filter)
                {
                    Data = (object[])node.Data
                };
            foreach (var treeNode in node.Nodes.Where(child => ((object[])child.Data).Any(o => Convert.ToDecimal(o) != new decimal(0))))
            {
                newNode.Nodes.Add(treeNode);
            }
            return newNode;
        }

        /// <summary>
        /// Adds DiffValue and DiffPercentage rows under each child, both rounded to 2 places, and
        /// mutates and returns the same node. With current 120 and budget 100, DiffValue is 20 and
        /// DiffPercentage is (120/100 - 1)*100 = 20.00. A current of 0 gives 0 in both rows, and a
        /// child value of 0 gives a 0 percentage.
        /// </summary>
        internal static MeasureTreeNode CountDiffs(MeasureTreeNode node)
        {
            foreach (MeasureTreeNode treeNode in node.Nodes)
            {
                treeNode.Nodes.Add(new MeasureTreeNode(MeasureLabels.DiffValue, String.Empty)
                    {
                        Data = ((object[])node.Data).Zip((object[])treeNode.Data,
                                                                (a, b) => decimal.Round(Convert.ToDecimal(a) != new decimal(0) ? Convert.ToDecimal(a) - Convert.ToDecimal(b) : new decimal(0), 2)).Cast
                            <object>().ToArray()
                    });
                treeNode.Nodes.Add(new MeasureTreeNode(MeasureLabels.DiffPercentage, String.Empty)
                    {
                        Data = ((object[])node.Data).Zip((object[])treeNode.Data,
                                                                (a, b) => decimal.Round((Convert.ToDecimal(b) != new decimal(0) && Convert.ToDecimal(a) != new decimal(0) ? Convert.ToDecimal(a) / Convert.ToDecimal(b) - 1 : new decimal(0))*100, 2)).Cast
                            <object>().ToArray()
                    });
            }
            return node;
        }

        /// <summary>
        /// Spaces become non-breaking, as in the other display names built here.
        /// </summary>
        private static string GetSummarySectionName(MeasureSummarySections measureSummarySections)
        {
            return
                measureSummarySections.GetDisplayName().Replace(" ", SpecialSymbols.NBSP);
        }

        /// <summary>
        /// Any grouping without a matching filter type, such as All, falls back to
        /// default(FilterType).
        /// </summary>
        private static FilterType Map(MeasureSummaryGrouppingTypes type)
        {
            switch (type)
            {
                case MeasureSummaryGrouppingTypes.Region:
                    return FilterType.Region;
                case MeasureSummaryGrouppingTypes.Site:
                    return FilterType.COM;
                case MeasureSummaryGrouppingTypes.StockLocation:
                    return FilterType.StockLocation;
                case MeasureSummaryGrouppingTypes.StockType:
                    return FilterType.StockType;
                case MeasureSummaryGrouppingTypes.Team:
                    return FilterType.Team;
                case MeasureSummaryGrouppingTypes.TeamCountry:
                    return FilterType.TeamCountry;
            }
            return default(FilterType);
        }

        /// <summary>
        /// Year is shown as twelve fiscal months, and any unlisted value also falls back to Month.
        /// </summary>
        private static MeasurePeriod Map(MeasureSummaryPeriods period)
        {
            switch (period)
            {
                case MeasureSummaryPeriods.Day:
                    return MeasurePeriod.Day;
                case MeasureSummaryPeriods.Year:
                    return MeasurePeriod.Month;
                case MeasureSummaryPeriods.Week:
                    return MeasurePeriod.Week;
            }
            return MeasurePeriod.Month;
        }

        private static DateTime YearWeekDayToDateTime(int year, int weekOfYear, DayOfWeek day)
        {
            DateTime firstOfYear = new DateTime(year, 1, 1);
            // Numbers the days Monday = 1 through Sunday = 7, so Sunday falls at the end of the
            // week.
            int weekDay = day != DayOfWeek.Sunday ? (int)day : 7;
            // This moves 1 January back to the first day of its week as set by the current culture.
            // The result may fall in the previous year.
            int daysToAdd = (int)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek - (int)firstOfYear.DayOfWeek;
            // A positive shift would move forward into January, so it is pulled back a week to
            // stay on or before 1 January.
            if (daysToAdd > 0) daysToAdd -= 7;
            DateTime result = firstOfYear.AddDays(daysToAdd);
            int calendarWeek = DateTimeFormatInfo.CurrentInfo.Calendar.GetWeekOfYear(firstOfYear,
                                                                                    DateTimeFormatInfo.CurrentInfo.
                                                                                        CalendarWeekRule,
                                                                                    DateTimeFormatInfo.CurrentInfo.
                                                                                        FirstDayOfWeek);
            // When 1 January already lies in week 1 under the culture's rule, one week is taken
            // off so week 1 adds no whole weeks to the start.
            if (calendarWeek <= 1)
            {
                --weekOfYear;
            }
            // With Monday as first day and 1 January on a Wednesday, the start is the Monday two
            // days before. Week 1 Monday then returns that Monday, and week 1 Sunday returns it
            // plus 6 days.
            return result.AddDays(weekOfYear * 7 + weekDay - 1);
        }
    }
}
