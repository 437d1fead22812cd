/*
 * Runs the Now dashboard and service measures end to end against one JSON facts file. The static
 * constructor writes that file to a temporary folder and points both endpoint settings at it.
 * Facts fall into three sets. Some sit at Sydney hours today and yesterday for the dashboards.
 * Some sit around a chosen 2019 week and the same week of 2018 for the summaries and flashes. A
 * few early-2023 days test week boundaries. Summary and Flash wrap the workflow calls in
 * MondayWeeks, so week numbers follow a Monday-start culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DraririxKernel.Date;
using Newtonsoft.Json;
using Now.Business.WorkFlows;
using Now.Entities;
using Now.Entities.Measure;
using Xunit;

namespace Now.Tests
{
    /// <summary>
    /// The Now dashboards and the service measures, read through the measures client from one facts
    /// file written here (the workflows are per-process singletons). Sums today's and yesterday's
    /// facts for the Now dashboards, and a 2019 week (its month never the current one) for the
    /// summaries and flashes.
    /// </summary>
    public class MeasureServiceTests
    {
        /// <summary>
        /// Matches the file's TimeZone, so "today" and the fact times agree with the service's day
        /// boundaries.
        /// </summary>
        private static readonly TimeZoneInfo Sydney = TimeZoneInfo.FindSystemTimeZoneById("Australia/Sydney");
        private static readonly DateTime Today = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Sydney).Date;
        /// <summary>
        /// Week 11 starts Monday 11 March 2019 and week 24 starts Monday 10 June 2019. The chosen
        /// week's month therefore differs from the current month, and the flash neither prorates
        /// nor projects.
        /// </summary>
        private static readonly int Week = DateTime.Now.Month == 3 ? 24 : 11;
        /// <summary>
        /// 31 December 2018 is a Monday, so adding 7 * (Week - 1) days gives the Monday of that
        /// 2019 week.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2018, 12, 31).AddDays(7 * (Week - 1));
        /// <summary>
        /// 1 January 2018 is a Monday, so this is the same numbered week one year earlier, used as
        /// Last Year.
        /// </summary>
        private static readonly DateTime LastYearMonday = new DateTime(2018, 1, 1).AddDays(7 * (Week - 1));
        private const string Linen = "6f1c2a9e-3b4d-4e5f-8a7b-1c2d3e4f5a6b";
        private const string Kitchen = "0a9b8c7d-6e5f-4a3b-9c2d-1e0f2a3b4c5d";

        static MeasureServiceTests()
        {
            TestSettings.Init();
            // A new folder per run keeps facts from other runs out of this one.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "now-measures-" + Guid.NewGuid().ToString("N")));
            var file = Path.Combine(folder.FullName, "measures.json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new
            {
                TimeZone = "Australia/Sydney",
                Measures = new object[]
                {
                    new { Name = "Revenue", Value = "Revenue", Kind = "Measure" },
                    new { Name = "Orders", Value = "Invoices", Kind = "Measure" },
                    new { Name = "Revenue budget", Value = "BudgetRevenue", Kind = "Budget" }
                },
                Filters = new
                {
                    Region = new[] { new { Name = "Oceania", Value = "OC" }, new { Name = "Asia", Value = "AS" } },
                    COM = new[] { new { Name = "Australia", Value = "AU" }, new { Name = "New Zealand", Value = "NZ" }, new { Name = "Singapore", Value = "SG" } },
                    StockLocation = new[] { new { Name = "Australia", Value = "AU" }, new { Name = "China", Value = "CN" } },
                    StockType = new[] { new { Name = "Owned", Value = "Owned" }, new { Name = "Consigned", Value = "Consigned" } },
                    Team = new[] { new { Name = "Fashion", Value = 1 }, new { Name = "Home", Value = 2 } },
                    TeamCountry = new[] { new { Name = "Australia", Value = "AU" }, new { Name = "Singapore", Value = "SG" } }
                },
                Facts = new object[]
                {
                    new { Time = At(Today.AddHours(1)), COM = "AU", PID = Linen, PNAME = "Linen", Revenue = 400, Cogs = 150, ItemsRevenue = 350, ItemsCogs = 140, MarginPercentage = 62.5, Invoices = 1, TotalProductsQty = 4 },
                    new { Time = At(Today.AddHours(5)), COM = "AU", PID = Linen, PNAME = "Linen week", Revenue = 100, Cogs = 50, ItemsRevenue = 90, ItemsCogs = 30, MarginPercentage = 50, Invoices = 1, TotalProductsQty = 3 },
                    new { Time = At(Today.AddHours(12)), COM = "NZ", PID = Kitchen, PNAME = "Kitchen", Revenue = 500, Cogs = 260, ItemsRevenue = 420, Invoices = 1, TotalProductsQty = 2 },
                    new { Time = At(Today.AddHours(-12)), COM = "AU", Revenue = 80, Invoices = 0, TotalProductsQty = 1 },
                    Fact(Monday.AddDays(1), "AU", "OC", "AU", "Owned", 1, "AU", 120, 3, 150),
                    Fact(Monday.AddDays(2), "NZ", "OC", "CN", "Consigned", 2, "AU", 80, 2, 50),
                    Fact(Monday.AddDays(-6), "SG", "AS", "CN", "Owned", 1, "SG", 50, 1, 0),
                    Fact(LastYearMonday.AddDays(2), "AU", "OC", "AU", "Owned", 1, "AU", 100, 4, 0),
                    Fact(new DateTime(2023, 3, 6), "AU", "OC", "AU", "Owned", 1, "AU", 1, 0, 0),
                    Fact(new DateTime(2023, 3, 12), "AU", "OC", "AU", "Owned", 1, "AU", 2, 0, 0),
                    Fact(new DateTime(2023, 2, 28), "AU", "OC", "AU", "Owned", 1, "AU", 4, 0, 0)
                }
            }));
            // Both settings must point at the file before any workflow singleton first reads them.
            TestSettings.Set("MeasureApiUrl", file);
            TestSettings.Set("MeasureServiceEndpoint", file);
        }

        private static string At(DateTime sydneyTime)
        {
            // Treats the value as Sydney wall time and writes it as a UTC ISO string with a Z
            // suffix.
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(sydneyTime, DateTimeKind.Unspecified), Sydney).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
        }

        private static object Fact(DateTime day, string com, string region, string origin, string stockType, int team, string teamCountry, decimal revenue, int orders, decimal budget)
        {
            // Noon keeps the fact on the given day whatever the UTC offset.
            return new
            {
                Time = At(day.AddHours(12)), COM = com, Region = region, OriginCountry = origin, StockTypeGroup = stockType,
                TeamId = team, TeamCountry = teamCountry, Revenue = revenue, Invoices = orders, BudgetRevenue = budget
            };
        }

        /// <summary>Twelve weekly values, zero but at the given indexes (4: last week, 5: this week).</summary>
        private static object[] Weeks(params decimal[] indexAndValue)
        {
            var result = Enumerable.Repeat((object)0m, 12).ToArray();
            // Arguments come as index,value pairs: Weeks(4, 50, 5, 200) sets last week to 50 and
            // this week to 200.
            for (var i = 0; i < indexAndValue.Length; i += 2) result[(int)indexAndValue[i]] = indexAndValue[i + 1];
            return result;
        }

        /// <summary>Runs under a culture whose weeks start on Monday, as the flash's week numbers need.</summary>
        internal static T MondayWeeks<T>(Func<T> call)
        {
            // The previous culture is restored in finally, even when the call throws.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                return call();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        private static List<MeasureTreeNode> Summary(string measures, MeasureObjectFilter filter)
        {
            // The reference date is the Wednesday of the chosen week.
            return MondayWeeks(() => MeasureServiceWorkflow.Instance.GetSummary(MeasureSummaryPeriods.Week, measures, Monday.AddDays(2), filter, MeasureBudgetTypes.NowBudget));
        }

        private static List<MeasureFlashData> Flash(string measures, int year = 2019, int? week = null)
        {
            return MondayWeeks(() => MeasureServiceWorkflow.Instance.GetFlash(year, week ?? Week, measures, Monday.AddDays(2), new MeasureObjectFilter(), MeasureBudgetTypes.NowBudget));
        }

        [Fact]
        public void NowModel_DaySumsTodayPerSite_WithTotalAndAverageOrder()
        {
            // Today AU has revenue 400 + 100 = 500 and margin 500 - 200 = 300, while NZ has 500
            // and 240. Orders total 3 and items 9, so the average order is 1000 / 3, rounded to
            // 333.33. The fact from yesterday noon is left out.
            var day = DashboardsWorkflow.Instance.GetNowModel()[PeriodTypes.Day.ToString()];

            Assert.Equal(new[] { "AU", "NZ" }, day.Countries.Select(c => c.CountryID));
            Assert.Equal(new[] { 500m, 500m }, day.Countries.Select(c => c.TotalRevenueNoTax));
            Assert.Equal(new[] { 300m, 240m }, day.Countries.Select(c => c.RevenueGMValue));
            Assert.Equal(new[] { 440m, 420m }, day.Countries.Select(c => c.ItemsRevenueNoTax));
            Assert.Equal(new[] { 7L, 2L }, day.Countries.Select(c => c.Items));
            Assert.Equal(new[] { 2L, 1L }, day.Countries.Select(c => c.Payments));
            Assert.Equal(1000m, day.Statistics.PerDay);
            Assert.Equal(3L, day.Statistics.OrdersCount);
            Assert.Equal(9L, day.Statistics.ItemsCount);
            Assert.Equal(333.33m, day.Statistics.AvgOrder);
        }

        [Fact]
        public void NowSitesSummaries_ZeroOrders_GiveZeroAverageOrder()
        {
            // Only the AU fact at yesterday noon counts. With 0 orders the average order is 0
            // rather than a division error.
            var yesterday = DashboardsWorkflow.Instance.GetNowSitesSummaries(PeriodTypes.Yesterday);

            Assert.Equal(new[] { "AU" }, yesterday.Countries.Select(c => c.CountryID));
            Assert.Equal(80m, yesterday.Statistics.PerDay);
            Assert.Equal(0L, yesterday.Statistics.OrdersCount);
            Assert.Equal(1L, yesterday.Statistics.ItemsCount);
            Assert.Equal(0m, yesterday.Statistics.AvgOrder);
        }

        [Fact]
        public void NowMarginPercentages_AreTakenFromTheGroupsSums_ZeroWithoutRevenue()
        {
            var sites = DashboardsWorkflow.Instance.GetNowSitesSummaries(PeriodTypes.Day).Countries;
            var sales = ((IEnumerable<SaleOverall>)DashboardsWorkflow.Instance.GetNowSalesSummaries(PeriodTypes.Day)).ToList();

            // Margins come from summed values, not from the facts' MarginPercentage values. AU has
            // 300/500 = 60 and items (440 - 170)/440 = 61.36. NZ has 240/500 = 48 and, with no
            // items cost, 100.
            Assert.Equal(new[] { (60m, 61.36m, 0m), (48m, 100m, 0m) }, sites.Select(c => (c.RevenueGM, c.ItemsGM, c.DeliveryGM)));
            Assert.Equal(new[] { (60m, 61.36m), (48m, 100m) }, sales.Select(s => (s.RevenueGM, s.ItemsGM)));
        }

        [Fact]
        public void CachedNowSitesSummaries_ServedWithinTheMinute_RefreshedInTheNext()
        {
            while (DateTime.Now.Second > 55) Thread.Sleep(500);
            var first = DashboardsWorkflow.Instance.GetCachedNowSitesSummaries(PeriodTypes.Hour);
            Assert.Same(first, DashboardsWorkflow.Instance.GetCachedNowSitesSummaries(PeriodTypes.Hour));

            // Sleeping 61 - second seconds lands just after the next minute starts, which forces a
            // refresh.
            Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            var refreshed = DashboardsWorkflow.Instance.GetCachedNowSitesSummaries(PeriodTypes.Hour);

            Assert.NotSame(first, refreshed);
            Assert.Same(refreshed, DashboardsWorkflow.Instance.GetCachedNowSitesSummaries(PeriodTypes.Hour));
        }

        [Fact]
        public void NowSalesSummaries_SumPerSale_UnderItsLastName()
        {
            var sales = ((IEnumerable<SaleOverall>)DashboardsWorkflow.Instance.GetNowSalesSummaries(PeriodTypes.Day)).ToList();

            Assert.Equal(new[] { Guid.Parse(Linen), Guid.Parse(Kitchen) }, sales.Select(s => s.SaleID));
            // Both Linen facts share one ID, and the 05:00 fact's name wins over the 01:00 one.
            Assert.Equal(new[] { "Linen week", "Kitchen" }, sales.Select(s => s.SaleName));
            Assert.Equal(new[] { 440m, 420m }, sales.Select(s => s.ItemsRevenueNoTax));
            Assert.Equal(new[] { 300m, 240m }, sales.Select(s => s.RevenueGMValue));
        }

        [Fact]
        public void Summary_Global_GivesEveryMeasureWithBudgetAndLastYear_AndNoBudgetRowWithoutBudgetMeasure()
        {
            var root = Summary("", new MeasureObjectFilter()).Single();

            // The name uses a non-breaking space, as do the other display names below.
            Assert.Equal("All\u00A0Measures", root.Name);
            Assert.Equal(new[] { "Revenue", "Orders" }, root.Nodes.Select(n => n.Name));
            var revenue = root.Nodes[0];
            // This week is AU 120 + NZ 80 = 200, and last week is the SG 50 fact from Monday - 6.
            // The budget of 150 + 50 gives a difference of 0 this week and 50 last week. Last
            // year's 100 gives a difference of 100 and a percent of (200/100 - 1) * 100 = 100.
            Assert.Equal(Weeks(4, 50, 5, 200), (object[])revenue.Data);
            Assert.Equal(new[] { MeasureLabels.Budget, MeasureLabels.LastYear }, revenue.Nodes.Select(n => n.Name));
            Assert.Equal(Weeks(5, 200), (object[])revenue.Nodes[0].Data);
            Assert.Equal(Weeks(4, 50), (object[])revenue.Nodes[0].Nodes[0].Data);
            Assert.Equal(Weeks(5, 100), (object[])revenue.Nodes[1].Data);
            Assert.Equal(Weeks(4, 50, 5, 100), (object[])revenue.Nodes[1].Nodes[0].Data);
            Assert.Equal(Weeks(5, 100), (object[])revenue.Nodes[1].Nodes[1].Data);
            var orders = root.Nodes[1];
            Assert.Equal(Weeks(4, 1, 5, 5), (object[])orders.Data);
            // Orders has no budget measure, so it gets only Last Year. Its percent is (5/4 - 1) *
            // 100 = 25.
            Assert.Equal(new[] { MeasureLabels.LastYear }, orders.Nodes.Select(n => n.Name));
            Assert.Equal(Weeks(5, 25), (object[])orders.Nodes[0].Nodes[1].Data);
        }

        [Fact]
        public void Summary_OneMeasure_GivesTotalAndEveryDimension_NamedByFilters_LastWeekFirst()
        {
            var sections = Summary("All|Revenue", new MeasureObjectFilter());

            Assert.Equal(new[] { "Revenue", "Region", "Web Site", "Stock Locations", "Stock Types", "Teams", "Team Country" }, sections.Select(s => s.Name));
            Assert.Equal(Weeks(4, 50, 5, 200), (object[])sections[0].Nodes.Single(n => n.Name == "Total").Data);
            var sites = sections[2].Nodes;
            // Singapore, whose only value is last week's, comes first among the sites.
            Assert.Equal("Singapore", sites[0].Name);
            var australia = sites.Single(n => n.Name == "Australia");
            Assert.Equal(Weeks(5, 120), (object[])australia.Data);
            Assert.Equal(Weeks(5, 150), (object[])australia.Nodes[0].Data);
            Assert.Equal(Weeks(5, 100), (object[])australia.Nodes[1].Data);
            Assert.Equal(Weeks(5, 80), (object[])sites.Single(n => n.Name == "New Zealand").Data);
            // Team 1 covers AU 120 this week and SG 50 last week.
            Assert.Equal(Weeks(4, 50, 5, 120), (object[])sections[5].Nodes.Single(n => n.Name == "Fashion").Data);
        }

        [Fact]
        public void Summary_SiteFilter_KeepsOnlyThatSitesFacts()
        {
            // The site filter is the display name in lower case and keeps only the AU facts.
            var revenue = Summary("", new MeasureObjectFilter { Site = "australia" }).Single().Nodes[0];

            Assert.Equal(Weeks(5, 120), (object[])revenue.Data);
            Assert.Equal(Weeks(5, 150), (object[])revenue.Nodes[0].Data);
            Assert.Equal(Weeks(5, 100), (object[])revenue.Nodes[1].Data);
        }

        [Fact]
        public void Flash_AllMeasures_GivesWeekMonthToDateAndRunRate()
        {
            var flash = Flash("").Single();

            Assert.Equal("All Measures", flash.Title);
            Assert.Equal(new[] { "Revenue", "Orders" }, flash.Labels);
            Assert.Equal("Week " + Week.ToString("00"), flash.Nodes[0].Title);
            // For the week, Orders has no budget, so budget, difference and percent are 0, and
            // against last year's 4 it gives 25.
            Assert.Equal(new[] { new object[] { 200m, 200m, 0m, 0m, 100m }, new object[] { 5m, 0m, 0m, 0m, 25m } }, flash.Nodes[0].Data.ToArray());
            // Month-to-date adds the Monday - 6 fact: revenue 250 gives 250 - 200 = 50, 25% and
            // (250/100 - 1) * 100 = 150. Orders total 6, against 4 last year, for 50%.
            var monthToDate = new[] { new object[] { 250m, 200m, 50m, 25m, 150m }, new object[] { 6m, 0m, 6m, 0m, 50m } };
            Assert.Equal(monthToDate, flash.Nodes[1].Data.ToArray());
            Assert.Equal(monthToDate, flash.Nodes[2].Data.ToArray());
        }

        [Fact]
        public void Flash_WeekOfAYearFromSunday_RunsMondayThroughSunday_AndAWholeMonthKeepsItsLastDay()
        {
            // 1 January 2023 is a Sunday: week 10 is 6 to 12 March, week 9 runs 27 February to 5 March.
            Assert.Equal(3m, Flash("", 2023, 10).Single().Nodes[0].Data[0][0]);
            // The 4 comes only from the 28 February fact, so week 9's month-to-date covers
            // February up to its last day and excludes the March facts.
            Assert.Equal(4m, Flash("", 2023, 9).Single().Nodes[1].Data[0][0]);
        }

        [Fact]
        public void Flash_OneMeasure_GivesTotalAndEveryGrouping()
        {
            var flash = Flash("All|Revenue");

            Assert.Equal(new[] { "All Measures", "Region", "Web Site", "Stock Locations", "Stock Types", "Teams", "Team Country" }, flash.Select(f => f.Title));
            Assert.Equal(new[] { new object[] { 200m, 200m, 0m, 0m, 100m } }, flash[0].Nodes[0].Data.ToArray());
            var stockTypes = flash[4];
            Assert.Equal(new[] { "Owned", "Consigned" }, stockTypes.Labels);
            // Owned has 120 against budget 150, giving -30 and -20%, and 20% against last year's
            // 100. Consigned has no last-year facts, so its last-year percent is 0.
            Assert.Equal(new[] { new object[] { 120m, 150m, -30m, -20m, 20m }, new object[] { 80m, 50m, 30m, 60m, 0m } }, stockTypes.Nodes[0].Data.ToArray());
            // Month-to-date Owned adds SG's 50 to give 170: 20 over budget is 13.33%, and (170/100
            // - 1) * 100 = 70.
            Assert.Equal(new[] { new object[] { 170m, 150m, 20m, 13.33m, 70m }, new object[] { 80m, 50m, 30m, 60m, 0m } }, stockTypes.Nodes[1].Data.ToArray());
        }

        [Fact]
        public void Filters_ListEveryGroupingWithItsValues()
        {
            var filters = MeasureServiceWorkflow.Instance.GetFilters();

            // Keys come back in lower case, and the COM grouping is exposed as "site".
            Assert.Equal(new[] { "region", "site", "stocklocation", "stocktype", "team", "teamcountry" }, filters.Select(f => f.Filter));
            Assert.Equal("Web\u00A0Site", filters[1].Name);
            Assert.Equal(new[] { "Australia", "New\u00A0Zealand", "Singapore" }, filters[1].Nodes.Select(n => n.Name));
            // Names use non-breaking spaces, while filter values encode spaces as "+".
            Assert.Equal(new[] { "Australia", "New+Zealand", "Singapore" }, filters[1].Nodes.Select(n => n.Filter));
        }

        [Fact]
        public void SummaryMenu_ListsTheMeasures()
        {
            var menu = (List<MeasureTreeNode>)MeasureServiceWorkflow.Instance.GetSummaryMenu();

            Assert.Equal(new[] { "All", "All\u00A0Measures" }, menu.Select(n => n.Name));
            // Menu filters use each measure's Value, so "Orders" appears as Invoices. The measure
            // of kind Budget is not listed.
            Assert.Equal(new[] { "All|Revenue", "All|Invoices" }, menu[1].Nodes.Select(n => n.Filter));
        }
    }
}
