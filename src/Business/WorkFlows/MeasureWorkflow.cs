/*
 * Builds measure summary trees, twelve-column period headers, flash data sets and navigation or
 * filter menus on top of one process-wide measure repository that is filled from a budget file and
 * an actual-data file. Callers pass a "Section|Filter" string, which is produced by GetFilter for
 * menu nodes and parsed back by GetSummary and GetFlash. An empty string yields the main view with
 * every entry of _mainMeasureFilters. A parsed string yields one view for a single filter, split
 * by grouping. All public methods share the same lazily created instance, so reloading a file
 * changes what every later call reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using DraririxKernel;
using DraririxKernel.Extensions;
using DraririxKernel.Globalization;
using DraririxKernel.Web;
using Now.Business.Clients;
using Now.Entities;
using Now.Entities.Measure;
using Now.Repositories;
using Now.Repositories.CSV;

namespace Now.Business.WorkFlows
{
    public class MeasureWorkflow
    {
        private readonly IMeasureRepository _salesRepository;

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode runs GetInstance at most once, even under concurrent
        /// first access, and caches any exception it throws, so a failed first load keeps failing
        /// on every later Instance access.
        /// </summary>
        private static readonly Lazy<MeasureWorkflow> _instance =
            new Lazy<MeasureWorkflow>(GetInstance);

        /// <summary>
        /// Reads the folder and file names from app settings and maps the folder through the
        /// current request's server, so the first Instance access must happen inside an HTTP
        /// request; outside one, HttpContext.Current is null and the mapping throws.
        /// </summary>
        private static MeasureWorkflow GetInstance()
        {
            var salesRepo = new CsvSalesMeasureRepository();

            string pathBudget =
                Path.Combine(HttpContext.Current.Server.MapPath(NowWebConfig.MeasureFileFolder(DraririxConfig.AppSettings)),
                    NowWebConfig.MeasureBudgetFileName(DraririxConfig.AppSettings));

            // Budget data is loaded into the repository before actual data; both are in place
            // before the workflow is constructed.
            salesRepo.LoadBudgetData(pathBudget);

            string pathActual =
                Path.Combine(HttpContext.Current.Server.MapPath(NowWebConfig.MeasureFileFolder(DraririxConfig.AppSettings)),
                    NowWebConfig.MeasureActualFileName(DraririxConfig.AppSettings));

            salesRepo.LoadCurrentData(pathActual);

            return new MeasureWorkflow(salesRepo);
        }

        /// <summary>
        /// The order of this array is the order of the children under the year-to-date node in the
        /// main summary, in the summary menu and in the main flash request.
        /// </summary>
        private readonly MeasureDataFilters[] _mainMeasureFilters = new[]
        {
            MeasureDataFilters.Sales,
            MeasureDataFilters.MarginPercent,
            MeasureDataFilters.MarginDollars,
            MeasureDataFilters.FiscalYearForecast,
            MeasureDataFilters.FiscalYearActual,
            MeasureDataFilters.GrowthSales,
            MeasureDataFilters.Budget,
            MeasureDataFilters.ActualBudgetPercent,
            MeasureDataFilters.GrowthMarginDollars,
            MeasureDataFilters.BudgetMarginPercent,
            MeasureDataFilters.NormalizedMarginLost,
            MeasureDataFilters.BudgetMarginDollars,
            MeasureDataFilters.ActualMarginDollars,
            MeasureDataFilters.ActualMarginPercent,
            MeasureDataFilters.GrowthMarginPercent,
            MeasureDataFilters.SharingMarginPercent,
            MeasureDataFilters.OppWin,
            MeasureDataFilters.BusMet,
            MeasureDataFilters.Quota,
            MeasureDataFilters.BusActualQuotaPercent,
            MeasureDataFilters.ActualPriorPeriod,
            MeasureDataFilters.ActualPercentPriorPeriod,
            MeasureDataFilters.AvgMarginDollarsTransaction
        };

        private MeasureWorkflow(IMeasureRepository salesRepository)
        {
            _salesRepository = salesRepository;
        }

        /// <summary>
        /// The repository and its loaded files are created on first access and then shared by every
        /// caller.
        /// </summary>
        public static MeasureWorkflow Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// The dataSource is fetched once up front and is used by both the main and the filtered
        /// branch. The period, date and object filter are passed through unchanged to the
        /// repository.
        /// </summary>
        public object GetSummary(MeasureSummaryPeriods period, string filter, DateTime currentDate,
            MeasureObjectFilter objFilter)
        {
            var splitedFilter = filter.SafeSplit('|');
            var dataSource = _salesRepository.GetDataSource(period, currentDate, objFilter);

            // An empty split means no section was chosen, so the overview of all main filters is
            // returned.
            if (splitedFilter.Length == 0)
                return BuildMainSummaryList(dataSource, period, currentDate, objFilter);

            MeasureSummarySections measureSummarySections;
            // Parsing ignores case and falls back to YearToDate. For example,
            // "yeartodate|marginpercent" selects YearToDate and then MarginPercent.
            if (!Enum.TryParse(splitedFilter[0], true, out measureSummarySections))
                measureSummarySections = MeasureSummarySections.YearToDate;

            MeasureDataFilters measureDataFilters;
            // A missing or unparsable second part falls back to Sales, so "YearToDate" alone and
            // "YearToDate|bogus" both give the Sales breakdown.
            if (splitedFilter.Length == 1 || !Enum.TryParse(splitedFilter[1], true, out measureDataFilters))
                measureDataFilters = MeasureDataFilters.Sales;


            // YearToDate is the only section with a builder; any other parsed section makes the
            // method return null.
            switch (measureSummarySections)
            {
                case MeasureSummarySections.YearToDate:
                    return BuildSalesSummaryList(dataSource, period, measureDataFilters, currentDate, objFilter);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Produces one top-level node per grouping, in this order: the filter's own node holding
        /// the country rows, then Regions, Accounts, ProductLines and WHAStatus, and, when the
        /// ShowMeasureTeams setting is on, Teams and TeamsReps as well. Every row comes from the
        /// repository for the same filter, period and date.
        /// </summary>
        private List<MeasureTreeNode> BuildSalesSummaryList(MeasureDataSource dataSource,
            MeasureSummaryPeriods period, MeasureDataFilters measureFilter, DateTime currentDate,
            MeasureObjectFilter objFilter)
        {
            var result = new List<MeasureTreeNode>();

            // The first node is labelled with the filter's name, not with a grouping name, and
            // holds the twelve column headings in Data.
            var currentNode = new MeasureTreeNode(GetNameByFilter(measureFilter), string.Empty)
            {
                Data = GetPeriodNames(period, currentDate.Date)
            };

            // Only the country call receives a labelled extra node; the other groupings call the
            // overload without it.
            var item = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.Country),
                string.Empty);

            currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                MeasureSummaryGrouppingTypes.Country,
                period, measureFilter, currentDate, objFilter, item));

            result.Add(currentNode);

            // Each later node assigns the previous node's Data, so all nodes in the list reference
            // the same headings array instance.
            currentNode = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.Regions),
                string.Empty)
            {
                Data = currentNode.Data
            };

            currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                MeasureSummaryGrouppingTypes.Regions,
                period, measureFilter, currentDate, objFilter));

            result.Add(currentNode);

            currentNode = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.Accounts),
                string.Empty)
            {
                Data = currentNode.Data
            };

            currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                MeasureSummaryGrouppingTypes.Accounts,
                period, measureFilter, currentDate, objFilter));

            result.Add(currentNode);

            currentNode = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.ProductLines),
                string.Empty)
            {
                Data = currentNode.Data
            };

            currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                MeasureSummaryGrouppingTypes.ProductLines,
                period, measureFilter, currentDate, objFilter));

            result.Add(currentNode);

            currentNode = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.WHAStatus),
                string.Empty)
            {
                Data = currentNode.Data
            };

            currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                MeasureSummaryGrouppingTypes.WHAStatus,
                period, measureFilter, currentDate, objFilter));

            result.Add(currentNode);


            // The team groupings are added only when the ShowMeasureTeams app setting is on;
            // otherwise the list ends after WHAStatus.
            if (NowWebConfig.ShowMeasureTeams(DraririxConfig.AppSettings))
            {
                currentNode = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.Teams),
                    string.Empty)
                {
                    Data = currentNode.Data
                };

                currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                    MeasureSummaryGrouppingTypes.Teams,
                    period, measureFilter, currentDate, objFilter));

                result.Add(currentNode);

                currentNode = new MeasureTreeNode(GetNameByGrouppingType(MeasureSummaryGrouppingTypes.TeamsReps),
                    string.Empty)
                {
                    Data = currentNode.Data
                };

                currentNode.Nodes.AddRange(_salesRepository.GetSummary(dataSource,
                    MeasureSummaryGrouppingTypes.TeamsReps,
                    period, measureFilter, currentDate, objFilter));

                result.Add(currentNode);
            }

            return result;
        }

        private static string GetNameByGrouppingType(MeasureSummaryGrouppingTypes measureSummaryGrouppingTypes)
        {
            // Spaces in the display name become non-breaking spaces, so the label does not wrap at
            // its spaces.
            return measureSummaryGrouppingTypes.GetDisplayName().Replace(" ", SpecialSymbols.NBSP);
        }

        private static string GetNameByFilter(MeasureDataFilters measureFilter)
        {
            return measureFilter.GetDisplayName().Replace(" ", SpecialSymbols.NBSP);
        }

        /// <summary>
        /// Returns a single year-to-date node whose children are the country summaries of every
        /// entry in _mainMeasureFilters, appended in array order.
        /// </summary>
        private List<MeasureTreeNode> BuildMainSummaryList(MeasureDataSource dataSource, MeasureSummaryPeriods period,
            DateTime currentDate, MeasureObjectFilter objFilter)
        {
            var result = new List<MeasureTreeNode>();

            var currentNode = new MeasureTreeNode(GetSummarySectionName(MeasureSummarySections.YearToDate),
                string.Empty)
            {
                Data = GetPeriodNames(period, currentDate.Date)
            };

            foreach (var measureDataFilters in _mainMeasureFilters)
            {
                currentNode.Nodes.AddRange(GetSummaryNodes(dataSource, MeasureSummarySections.YearToDate,
                    measureDataFilters, period, currentDate, objFilter));
            }

            result.Add(currentNode);

            return result;
        }

        private static string GetSummarySectionName(MeasureSummarySections measureSummarySections)
        {
            return measureSummarySections.GetDisplayName().Replace(" ", SpecialSymbols.NBSP);
        }

        /// <summary>
        /// The section chooses the repository. Only YearToDate is mapped, and any other section
        /// throws. The rows are always grouped by country and are labelled by a node that carries
        /// the "Section|Filter" string for that measure.
        /// </summary>
        private IEnumerable<MeasureTreeNode> GetSummaryNodes(MeasureDataSource dataSource,
            MeasureSummarySections measureSummarySections, MeasureDataFilters measureDataFilters,
            MeasureSummaryPeriods period, DateTime currentDate, MeasureObjectFilter objFilter)
        {
            IMeasureRepository repository;
            switch (measureSummarySections)
            {
                case MeasureSummarySections.YearToDate:
                    repository = _salesRepository;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("measureSummarySections");
            }

            return repository.GetSummary(dataSource, MeasureSummaryGrouppingTypes.Country, period, measureDataFilters,
                currentDate,objFilter, GetFilteredTreeNode(measureSummarySections, measureDataFilters));
        }


        private static MeasureTreeNode GetFilteredTreeNode(MeasureSummarySections measureSummarySections,
            MeasureDataFilters measureDataFilters)
        {
            return new MeasureTreeNode(GetNameByFilter(measureDataFilters),
                GetFilter(measureSummarySections, measureDataFilters));
        }

        /// <summary>
        /// The enums are concatenated by name, so YearToDate with MarginPercent gives
        /// "YearToDate|MarginPercent", which GetSummary and GetFlash parse back.
        /// </summary>
        private static string GetFilter(MeasureSummarySections measureSummarySections,
            MeasureDataFilters measureDataFilters)
        {
            return string.Concat(measureSummarySections, "|", measureDataFilters);
        }

        /// <summary>
        /// Number of column headings that GetPeriodNames produces for every period type.
        /// </summary>
        const int SummaryFlashLength = 12;

        /// <summary>
        /// Returns twelve heading strings whose format depends on the period; any period other than
        /// Week, Period or Month throws.
        /// </summary>
        private static object[] GetPeriodNames(MeasureSummaryPeriods period, DateTime currentDate)
        {
            var array = new object[SummaryFlashLength];
            var defaultActivePeriodIndex = 11;
            int dayOfWeek;
            switch (period)
            {
                case MeasureSummaryPeriods.Week:

                    dayOfWeek = (int) currentDate.Date.DayOfWeek;
                    // DayOfWeek counts Sunday as 0, so the current day's column is 7 on Sunday, 10
                    // on Wednesday and is capped at 11 from Thursday on. On a Wednesday the
                    // columns run from ten days back to one day ahead.
                    defaultActivePeriodIndex = 7 + dayOfWeek;
                    if (defaultActivePeriodIndex > 11)
                        defaultActivePeriodIndex = 11;
                    for (var index = 0; index < array.Length; index++)
                    {
                        // Column index minus the current day's column gives the day offset: on a
                        // Sunday column 0 is seven days back and column 11 is four days ahead.
                        var date = currentDate.AddDays(index - defaultActivePeriodIndex);
                        // Each heading is the two-digit day, a space and the month name from
                        // CultureHelper for that date.
                        array[index] = date.Day.ToString("00") + " " + CultureHelper.MonthName(date, true);
                    }
                    break;
                case MeasureSummaryPeriods.Period:

                    // Column 5 is the week of currentDate: column 0 is 35 days earlier and column
                    // 11 is 42 days later.
                    for (var index = 0; index < array.Length; index++)
                    {
                        // Each column is numbered by its own date, so the weeks wrap into the
                        // previous or the next year as the calendar does.
                        var resultWeek = currentDate.AddDays(7 * (index - 5)).GetWeekOfYear();

                        // Week numbers are padded to two digits, so week 3 shows as "03".
                        array[index] = resultWeek.ToString("00");
                    }
                    break;
                case MeasureSummaryPeriods.Month:
                    // The fiscal year is taken to start on 1 July: from July on it starts this
                    // July, otherwise the previous July. Column 0 is July and column 11 is June.
                    var fiscalYearStart = currentDate.Month >= 7
                        ? new DateTime(currentDate.Year, 7, 1)
                        : new DateTime(currentDate.Year - 1, 7, 1);
                    for (var index = 0; index < array.Length; index++)
                    {
                        // For a date in March 2024 the start is 1 July 2023, so the columns run
                        // from July 2023 to June 2024.
                        var date = fiscalYearStart.AddMonths(index);
                        array[index] = CultureHelper.MonthName(date, true);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("period");
            }

            return array;
        }

        /// <summary>
        /// Uses the same "Section|Filter" parsing and fallbacks as GetSummary, but passes the year
        /// and week straight to the repository instead of building a data source and headings.
        /// </summary>
        public object GetFlash(int year, int week, string filter, MeasureObjectFilter objFilter)
        {
            var splitedFilter = filter.SafeSplit('|');
            // An empty split returns the single flash entry that covers all main filters.
            if (splitedFilter.Length == 0)
                return BuildMainFlashList(week, year, objFilter);

            MeasureSummarySections measureSummarySections;
            if (!Enum.TryParse(splitedFilter[0], true, out measureSummarySections))
                measureSummarySections = MeasureSummarySections.YearToDate;

            MeasureDataFilters measureDataFilters;
            if (splitedFilter.Length == 1 || !Enum.TryParse(splitedFilter[1], true, out measureDataFilters))
                measureDataFilters = MeasureDataFilters.Sales;


            // As in GetSummary, YearToDate is the only section with a builder; any other section
            // returns null.
            switch (measureSummarySections)
            {
                case MeasureSummarySections.YearToDate:
                    return BuildSalesFlashList(measureDataFilters, week, year, objFilter);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Makes one repository call, at country level, with every main filter at once, titled with
        /// the year-to-date display name. This title keeps its ordinary spaces, unlike the tree
        /// labels.
        /// </summary>
        private List<MeasureFlashData> BuildMainFlashList(int week, int year, MeasureObjectFilter objFilter)
        {
            return new List<MeasureFlashData>
            {
                _salesRepository.GetFlash(MeasureSummaryGrouppingTypes.Country,
                    _mainMeasureFilters,
                    MeasureSummarySections.YearToDate.GetDisplayName(),
                    week, year, objFilter)
            };
        }

        /// <summary>
        /// Returns one flash entry per grouping for a single filter, in the same grouping order and
        /// with the same ShowMeasureTeams gate as BuildSalesSummaryList.
        /// </summary>
        private List<MeasureFlashData> BuildSalesFlashList(MeasureDataFilters measureFilter, int week, int year,
            MeasureObjectFilter objFilter)
        {
            var result = new List<MeasureFlashData>();
            // The country entry is titled with the section's name, and every other entry is titled
            // with its own grouping's name.
            result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.Country,
                new[] {measureFilter},
                MeasureSummarySections.YearToDate.GetDisplayName(),
                week, year, objFilter)
            );
            result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.Regions,
                new[] { measureFilter },
                MeasureSummaryGrouppingTypes.Regions.GetDisplayName(),
                week, year, objFilter)
            );
            result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.Accounts,
                new[] { measureFilter },
                MeasureSummaryGrouppingTypes.Accounts.GetDisplayName(),
                week, year, objFilter)
            );
            result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.ProductLines,
                new[] { measureFilter },
                MeasureSummaryGrouppingTypes.ProductLines.GetDisplayName(),
                week, year, objFilter)
            );
            result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.WHAStatus,
                new[] { measureFilter },
                MeasureSummaryGrouppingTypes.WHAStatus.GetDisplayName(),
                week, year, objFilter)
            );

            if (NowWebConfig.ShowMeasureTeams(DraririxConfig.AppSettings))
            {
                result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.Teams,
                    new[] {measureFilter},
                    MeasureSummaryGrouppingTypes.Teams.GetDisplayName(),
                    week, year, objFilter)
                );

                result.Add(_salesRepository.GetFlash(MeasureSummaryGrouppingTypes.TeamsReps,
                    new[] {measureFilter},
                    MeasureSummaryGrouppingTypes.TeamsReps.GetDisplayName(),
                    week, year, objFilter)
                );
            }
            return result;
        }

        /// <summary>
        /// The menu is a flat list of two roots: "All" with the value "/", and the year-to-date
        /// node with one child per main filter. Each child's value is the "Section|Filter" string
        /// that GetSummary and GetFlash accept.
        /// </summary>
        public object GetSummaryMenu()
        {
            var nodes = new List<MeasureTreeNode>();

            var node = new MeasureTreeNode("All", "/");
            nodes.Add(node);

            node = new MeasureTreeNode(GetSummarySectionName(MeasureSummarySections.YearToDate),
                string.Empty);
            foreach (var measureDataFilters in _mainMeasureFilters)
            {
                node.Nodes.Add(GetFilteredTreeNode(MeasureSummarySections.YearToDate, measureDataFilters));
            }
            nodes.Add(node);

            return nodes;
        }

        public object GetFlashMenu()
        {
            // The flash view uses the same menu as the summary view, so both views accept the same
            // filter strings.
            return GetSummaryMenu();
        }

        /// <summary>
        /// Replaces the budget data of the shared repository, and every later caller sees the new
        /// data. If the repository is not a CsvSalesMeasureRepository, the call does nothing.
        /// </summary>
        public void LoadBudgetFile(string path)
        {
            var salesRepository = _salesRepository as CsvSalesMeasureRepository;
            if (salesRepository != null)
                salesRepository.LoadBudgetData(path);
        }

        /// <summary>
        /// Same as LoadBudgetFile but for the actual data. It does nothing unless the repository is
        /// a CsvSalesMeasureRepository.
        /// </summary>
        public void LoadActualFile(string path)
        {
            var salesRepository = _salesRepository as CsvSalesMeasureRepository;
            if(salesRepository !=null)
                salesRepository.LoadCurrentData(path);
        }

        /// <summary>
        /// Lists six groupings and leaves out Country. Teams and TeamsReps are listed here whatever
        /// the ShowMeasureTeams setting is.
        /// </summary>
        public object GetSummaryFilter()
        {
            var tree = new List<MeasureTreeNode>
            {
                GetFilterNode(MeasureSummaryGrouppingTypes.Regions),
                GetFilterNode(MeasureSummaryGrouppingTypes.Accounts),
                GetFilterNode(MeasureSummaryGrouppingTypes.ProductLines),
                GetFilterNode(MeasureSummaryGrouppingTypes.WHAStatus),
                GetFilterNode(MeasureSummaryGrouppingTypes.Teams),
                GetFilterNode(MeasureSummaryGrouppingTypes.TeamsReps)
            };

            return tree;
        }

        private MeasureTreeNode GetFilterNode(MeasureSummaryGrouppingTypes groupType)
        {
            // The group node's value is the lowercased enum name, so Regions gives "regions".
            var result = new MeasureTreeNode(groupType.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                groupType.ToString().ToLower());

            var labelsByDimention = _salesRepository.GetLabelsByDimention(groupType);                

            foreach (var label in labelsByDimention)
            {
                // The label is shown with non-breaking spaces, and its value is URL-encoded, so
                // the label "North East" gets the value "North+East".
                result.Nodes.Add(new MeasureTreeNode(label.Replace(" ", SpecialSymbols.NBSP), HttpUtility.UrlEncode(label)));
            }

            return result;
        }
    }
}
