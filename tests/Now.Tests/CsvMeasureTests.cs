/*
 * Checks MeasureWorkflow's summary, flash and filter outputs against small budget and actual CSV
 * files whose figures make each expected number traceable by hand. xUnit builds a new instance for
 * each test, so the constructor writes both files into that instance's own temporary folder and
 * loads them into the shared MeasureWorkflow.Instance. Dispose then reloads the files named by the
 * web configuration, so later tests see the shipped data again. Row and Load build the files,
 * Values builds an expected 12-column row, and Summary and Child reach into the returned tree. A
 * test that calls Load again replaces the constructor's data for that test alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraririxKernel;
using DraririxKernel.Globalization;
using Now.Business.WorkFlows;
using Now.Entities;
using Now.Entities.Measure;
using Xunit;

namespace Now.Tests
{
    /// <summary>
    /// MeasureWorkflow over CSV files written here, loaded into the shared instance and replaced by
    /// the shipped files afterwards.
    /// </summary>
    public class CsvMeasureTests : IDisposable
    {
        /// <summary>
        /// Rows follow this order: a date, six label columns and two measures; the percentage test
        /// swaps MarginDollars for MarginPercent, which makes the workflow average that measure
        /// instead of summing it.
        /// </summary>
        private const string Header = "Date,Regions,Accounts,ProductLines,WHAStatus,Teams,TeamsReps,Sales,MarginDollars\n";

        // A Wednesday in a month other than the current one, so the flash does not prorate.
        private static readonly DateTime Day = DateTime.Now.Month == 9 ? new DateTime(2025, 10, 15) : new DateTime(2025, 9, 10);

        /// <summary>
        /// A fresh GUID per instance keeps each test's two files apart from any other run's.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "csvmeasure-" + Guid.NewGuid().ToString("N"));

        public CsvMeasureTests()
        {
            TestSettings.Init();
            TestHttpContext.Start();
            Directory.CreateDirectory(_folder);
            // Budget: 90 North on Day and 60 South the day before. Actual: 100 North on Day, 40
            // South the day before, 7 North/Globex/Inactive eight days back (the week before,
            // still in Day's month), and 80 North a year back for the last-year figures. Month
            // totals used below: actual 147, budget 150, last year 80; margins 15, 15 and 8.
            Load(Row(Day, "North,Acme,Tools,Active,Team A,Ann", 90, 9) + Row(Day.AddDays(-1), "South,Globex,Parts,Active,Team B,Bob", 60, 6),
                Row(Day, "North,Acme,Tools,Active,Team A,Ann", 100, 10) + Row(Day.AddDays(-1), "South,Globex,Parts,Active,Team B,Bob", 40, 4)
                + Row(Day.AddDays(-8), "North,Globex,Tools,Inactive,Team A,Ann", 7, 1) + Row(Day.AddYears(-1), "North,Acme,Tools,Active,Team A,Ann", 80, 8));
        }

        public void Dispose()
        {
            // The shipped files come from the configured folder mapped through the test HTTP
            // context; budget is reloaded before actual, in the same order Load uses.
            var folder = TestHttpContext.Start().Server.MapPath(NowWebConfig.MeasureFileFolder(DraririxConfig.AppSettings));
            MeasureWorkflow.Instance.LoadBudgetFile(Path.Combine(folder, NowWebConfig.MeasureBudgetFileName(DraririxConfig.AppSettings)));
            MeasureWorkflow.Instance.LoadActualFile(Path.Combine(folder, NowWebConfig.MeasureActualFileName(DraririxConfig.AppSettings)));
            // The folder is removed only once the shipped files have taken the place of its two
            // files.
            Directory.Delete(_folder, true);
        }

        private static string Row(DateTime date, string labels, decimal sales, decimal margin)
        {
            // Each row ends in a newline, so rows can simply be concatenated after the header.
            return date.ToString("yyyy-MM-dd") + "," + labels + "," + sales + "," + margin + "\n";
        }

        private void Load(string budget, string actual, string header = Header)
        {
            // The same header goes on both files, so a replaced header changes budget and actual
            // alike.
            File.WriteAllText(Path.Combine(_folder, "budget.csv"), header + budget);
            File.WriteAllText(Path.Combine(_folder, "actual.csv"), header + actual);
            MeasureWorkflow.Instance.LoadBudgetFile(Path.Combine(_folder, "budget.csv"));
            MeasureWorkflow.Instance.LoadActualFile(Path.Combine(_folder, "actual.csv"));
        }

        /// <summary>The 12 values of a row: the given (index, value) pairs, 0 elsewhere.</summary>
        private static object[] Values(params decimal[] pairs)
        {
            // The zeros are boxed as decimal because a boxed 0m is not Equal to a boxed int 0, and
            // the workflow's cells hold decimals.
            var values = Enumerable.Repeat((object)0m, 12).ToArray();
            // Pairs are read two at a time: Values(2, 147m) puts 147 at index 2; an odd count
            // reads past the end and throws.
            for (var i = 0; i < pairs.Length; i += 2)
                values[(int)pairs[i]] = pairs[i + 1];
            return values;
        }

        private static MeasureTreeNode Child(MeasureTreeNode node, string name)
        {
            // Single throws when the name is missing or repeated, so a wrongly shaped tree fails
            // here.
            return node.Nodes.Single(n => n.Name == name);
        }

        private static List<MeasureTreeNode> Summary(MeasureSummaryPeriods period, string filter, DateTime date, MeasureObjectFilter objFilter = null)
        {
            // An empty MeasureObjectFilter stands for no narrowing, which is why the base tests
            // see every row.
            return (List<MeasureTreeNode>)MeasureWorkflow.Instance.GetSummary(period, filter, date, objFilter ?? new MeasureObjectFilter());
        }

        [Fact]
        public void MainSummary_ByFiscalMonth_FromJuly_SumsActualBudgetAndLastYear()
        {
            // Fiscal months start in July, so Day's month lands at Month - 7: September at index
            // 2, October at 3; root.Data[0] holds the July label.
            var column = Day.Month - 7;
            var root = Summary(MeasureSummaryPeriods.Month, "", new DateTime(2025, 7, 20)).Single();

            Assert.Equal(CultureHelper.MonthName(new DateTime(2025, 7, 1), true), ((object[])root.Data)[0]);
            Assert.Equal(23, root.Nodes.Count);
            var sales = root.Nodes[0];
            Assert.Equal(new[] { "Sales", "YearToDate|Sales" }, new[] { sales.Name, sales.Filter });
            // 147 = 100 + 40 + 7, every actual row in Day's month.
            Assert.Equal(Values(column, 147m), sales.Data);
            var budget = Child(sales, MeasureLabels.Budget);
            Assert.Equal(Values(column, 150m), budget.Data);
            Assert.Equal(Values(column, -3m), Child(budget, MeasureLabels.DiffValue).Data);
            // Difference -3 against the budget of 90 + 60 = 150: -3 / 150 * 100 = -2 percent.
            Assert.Equal(Values(column, -2m), Child(budget, MeasureLabels.DiffPercentage).Data);
            var lastYear = Child(sales, MeasureLabels.LastYear);
            Assert.Equal(Values(column, 80m), lastYear.Data);
            // Against last year's 80: (147 - 80) / 80 * 100 = 83.75.
            Assert.Equal(Values(column, 83.75m), Child(lastYear, MeasureLabels.DiffPercentage).Data);
            // The third row is Margin $, written with a no-break space: 10 + 4 + 1 = 15.
            Assert.Equal(Values(column, 15m), root.Nodes[2].Data);
            Assert.Equal("Margin\u00A0$", root.Nodes[2].Name);
        }

        [Fact]
        public void MeasureSummary_ByDay_GivesOneRowPerLabelOfEachGrouping()
        {
            // The Week period gives one column per day, with Day at index 10, the day before at 9
            // and Day - 8 at 2, so the 12 columns run from ten days back to the day after.
            var nodes = Summary(MeasureSummaryPeriods.Week, "YearToDate|MarginDollars", Day);

            Assert.Equal(new[] { "Margin\u00A0$", "Regions", "Accounts", "Product\u00A0Lines", "WHA\u00A0Status", "Teams", "Team\u00A0Reps" },
                nodes.Select(n => n.Name));
            Assert.Equal(Day.Day.ToString("00") + " " + CultureHelper.MonthName(Day, true), ((object[])nodes[0].Data)[10]);
            Assert.Equal("Country", nodes[0].Nodes.Single().Name);
            // Country margins: 10 on Day, 4 the day before, 1 eight days back.
            Assert.Equal(Values(10, 10m, 9, 4m, 2, 1m), nodes[0].Nodes[0].Data);
            Assert.Equal(new[] { "North", "South" }, nodes[1].Nodes.Select(n => n.Name));
            Assert.Equal(Values(10, 10m, 2, 1m), nodes[1].Nodes[0].Data);
            // South's budget is the day before Day: 6.
            Assert.Equal(Values(9, 6m), Child(nodes[1].Nodes[1], MeasureLabels.Budget).Data);
            Assert.Equal(new[] { "Acme", "Globex" }, nodes[2].Nodes.Select(n => n.Name));
            // Globex collects the South row (4) and the Inactive North row (1).
            Assert.Equal(Values(9, 4m, 2, 1m), nodes[2].Nodes[1].Data);
            Assert.Equal(new[] { "Ann", "Bob" }, nodes[6].Nodes.Select(n => n.Name));
        }

        [Fact]
        public void Summary_ByWeek_ObjectFilterNarrowsTheRows()
        {
            // "north" still matches North, so the object filter ignores case; the Period view puts
            // Day's week at index 5 and the week before at 4.
            var sales = Summary(MeasureSummaryPeriods.Period, "", Day, new MeasureObjectFilter { Regions = "north" }).Single().Nodes[0];

            // 100 in Day's week and 7 from Day - 8 in the week before; the South rows are dropped.
            Assert.Equal(Values(5, 100m, 4, 7m), sales.Data);
            Assert.Equal(Values(5, 90m), Child(sales, MeasureLabels.Budget).Data);
            // Last year's 80 lands in the same column as Day's week.
            Assert.Equal(Values(5, 80m), Child(sales, MeasureLabels.LastYear).Data);
            // Across a year end, 14 December 2026 gives "51" at index 5, and the labels go on past
            // 52 to 53 before restarting at 01.
            var weeks = MeasureServiceTests.MondayWeeks(() => Summary(MeasureSummaryPeriods.Period, "", new DateTime(2026, 12, 14))).Single().Data;
            Assert.Equal(new object[] { "46", "47", "48", "49", "50", "51", "52", "53", "01", "02", "03", "04" }, weeks);
        }

        [Fact]
        public void Flash_GivesWeekMonthToDateAndRunRate()
        {
            var week = Day.GetWeekOfYear();
            var flash = ((List<MeasureFlashData>)MeasureWorkflow.Instance.GetFlash(Day.Year, week, "", new MeasureObjectFilter())).Single();

            Assert.Equal("Year To Date", flash.Title);
            Assert.Equal(23, flash.Labels.Length);
            Assert.Equal(new[] { "Week " + week.ToString("00"), MeasureLabels.Budget, MeasureLabels.DiffValue, MeasureLabels.DiffPercentage, MeasureLabels.Yoy },
                flash.Nodes[0].Labels);
            Assert.Equal(CultureHelper.MonthName(Day) + "\u00A0MTD", flash.Nodes[1].Title);
            // Week block: 140 = 100 + 40, since Day - 8 falls in the week before; budget 150,
            // difference -10, -10 / 150 * 100 rounded to -6.67, and year on year (140 - 80) / 80 *
            // 100 = 75.
            Assert.Equal(new object[] { 140m, 150m, -10m, -6.67m, 75m }, flash.Nodes[0].Data[0]);
            // The month-to-date block repeats the monthly summary's figures.
            Assert.Equal(new object[] { 147m, 150m, -3m, -2m, 83.75m }, flash.Nodes[1].Data[0]);
            Assert.Equal(new object[] { 147m, 150m, -3m, -2m, 83.75m }, flash.Nodes[2].Data[0]);
            // Margin $ in the week block: 14 = 10 + 4 against a budget of 15 and last year's 8, so
            // (14 - 8) / 8 * 100 = 75.
            Assert.Equal(new object[] { 14m, 15m, -1m, -6.67m, 75m }, flash.Nodes[0].Data[2]);
        }

        [Fact]
        public void Flash_OfOneMeasure_GivesABlockPerGrouping()
        {
            var flash = (List<MeasureFlashData>)MeasureWorkflow.Instance.GetFlash(Day.Year, Day.GetWeekOfYear(), "YearToDate|Sales", new MeasureObjectFilter());

            Assert.Equal(new[] { "Year To Date", "Regions", "Accounts", "Product Lines", "WHA Status", "Teams", "Team Reps" }, flash.Select(f => f.Title));
            Assert.Equal(new[] { "Sales" }, flash[0].Labels);
            Assert.Equal(new[] { "North", "South" }, flash[1].Labels);
            // North in the month-to-date block: 107 = 100 + 7, budget 90, difference 17, 17 / 90 *
            // 100 rounded to 18.89, and (107 - 80) / 80 * 100 = 33.75.
            Assert.Equal(new object[] { 107m, 90m, 17m, 18.89m, 33.75m }, flash[1].Nodes[1].Data[0]);
        }

        [Fact]
        public void PercentageMeasure_IsTheMeanOfTheRowsInThePeriod_ZeroWithoutRows()
        {
            const string north = "North,Acme,Tools,Active,Team A,Ann", south = "South,Globex,Parts,Active,Team B,Bob";
            Load(Row(Day, north, 0, 20), Row(Day, north, 0, 20) + Row(Day, south, 0, 30) + Row(Day.AddDays(-1), north, 0, 20)
                + Row(Day.AddDays(-1), south, 0, 30), Header.Replace("MarginDollars", "MarginPercent"));

            var margin = Summary(MeasureSummaryPeriods.Month, "YearToDate|MarginPercent", Day)[0].Nodes.Single();
            // The mean of the four actual rows, (20 + 30 + 20 + 30) / 4 = 25, rather than their
            // sum of 100.
            Assert.Equal(Values(Day.Month - 7, 25m), margin.Data);
            var budget = Child(margin, MeasureLabels.Budget);
            Assert.Equal(Values(Day.Month - 7, 20m), budget.Data);
            // (25 - 20) / 20 * 100 = 25.
            Assert.Equal(Values(Day.Month - 7, 25m), Child(budget, MeasureLabels.DiffPercentage).Data);
            var flash = (List<MeasureFlashData>)MeasureWorkflow.Instance.GetFlash(Day.Year, Day.GetWeekOfYear(), "YearToDate|MarginPercent", new MeasureObjectFilter());
            // Year on year is 0 when there are no last-year rows.
            Assert.Equal(new object[] { 25m, 20m, 5m, 25m, 0m }, flash[0].Nodes[0].Data[0]);
            // South in the Regions block: actual 30, budget 0 for lack of budget rows, and a
            // percentage difference of 0 rather than a division by zero.
            Assert.Equal(new object[] { 30m, 0m, 30m, 0m, 0m }, flash[1].Nodes[0].Data[1]);
        }

        [Fact]
        public void SummaryFilter_ListsTheActualLabelsOfEachGrouping()
        {
            var tree = (List<MeasureTreeNode>)MeasureWorkflow.Instance.GetSummaryFilter();

            // The filter keys are the column names in lower case.
            Assert.Equal(new[] { "regions", "accounts", "productlines", "whastatus", "teams", "teamsreps" }, tree.Select(n => n.Filter));
            // Inactive occurs only in the actual file and is still listed.
            Assert.Equal(new[] { "Active", "Inactive" }, tree[3].Nodes.Select(n => n.Name));
            Assert.Equal(new[] { "Team\u00A0A", "Team\u00A0B" }, tree[4].Nodes.Select(n => n.Name));
            // Names join words with a no-break space; filters join them with '+'.
            Assert.Equal(new[] { "Team+A", "Team+B" }, tree[4].Nodes.Select(n => n.Filter));
        }

        [Fact]
        public void Summary_FilterFallsBackToYearToDateAndSales_OtherSectionsGiveNull()
        {
            // An unknown measure, or an unknown section name, falls back to YearToDate Sales,
            // while the All section gives null from both the summary and the flash.
            Assert.Equal("Sales", Summary(MeasureSummaryPeriods.Week, "Unknown", Day)[0].Name);
            Assert.Equal("Sales", Summary(MeasureSummaryPeriods.Week, "YearToDate|Unknown", Day)[0].Name);
            Assert.Null(MeasureWorkflow.Instance.GetSummary(MeasureSummaryPeriods.Week, "All|Sales", Day, new MeasureObjectFilter()));
            Assert.Null(MeasureWorkflow.Instance.GetFlash(Day.Year, 1, "All|Sales", new MeasureObjectFilter()));
        }

        [Fact]
        public void ReloadingTheFiles_ChangesTheFigures()
        {
            // A single West row replaces everything: budget 7, actual 5.
            Load(Row(Day, "West,Acme,Tools,Active,Team A,Ann", 7, 0), Row(Day, "West,Acme,Tools,Active,Team A,Ann", 5, 0));

            var sales = Summary(MeasureSummaryPeriods.Week, "", Day).Single().Nodes[0];
            // Day sits at index 10 in the Week view, and none of the constructor's figures remain.
            Assert.Equal(Values(10, 5m), sales.Data);
            Assert.Equal(Values(10, 7m), Child(sales, MeasureLabels.Budget).Data);
            var regions = ((List<MeasureTreeNode>)MeasureWorkflow.Instance.GetSummaryFilter())[0];
            Assert.Equal(new[] { "West" }, regions.Nodes.Select(n => n.Name));
        }

        [Fact]
        public void LeftMenus_ListActiveSitesAndMeasures()
        {
            // The site menu pairs each name with its filter, "All" mapping to "/"; the measure
            // menu has the All and Year To Date sections, whose first measure filters on
            // YearToDate|Sales.
            var sites = (List<MeasureTreeNode>)ApiWorkflow.Instance.GetLeftMenu("revenue/weeks");
            Assert.Equal(new[] { "All:/", "Australia:AU", "New Zealand:NZ" }, sites.Select(n => n.Name + ":" + n.Filter));

            var measures = (List<MeasureTreeNode>)ApiWorkflow.Instance.GetLeftMenu("measure/summary");
            Assert.Equal(new[] { "All", "Year\u00A0To\u00A0Date" }, measures.Select(n => n.Name));
            Assert.Equal("YearToDate|Sales", measures[1].Nodes[0].Filter);
        }
    }
}
