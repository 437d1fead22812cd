/*
 * Checks how MeasureFlashGroupsData lines up week rows against month-to-date rows and turns a
 * chosen grouping into flash rows. The trees are built by hand through Node and Row, and dates
 * come from MidMonth relative to today. GroupBy is expected to give five-value rows of actual,
 * budget, difference, percent against budget and percent against last year. Month-to-date is
 * prorated and run rate is projected only for the current month, and not for percent or average
 * measures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraririxKernel.Globalization;
using DraririxSale.MeasuresService.Contracts;
using Now.Entities.Measure;
using Xunit;

namespace Now.Tests
{
    public class MeasureFlashGroupsTests
    {
        /// <summary>
        /// Wraps the value in a one-element array, the shape that GroupBy reads, and appends the
        /// children in the order given.
        /// </summary>
        private static MeasureTreeNode Node(string name, object value, params MeasureTreeNode[] children)
        {
            var node = new MeasureTreeNode(name, string.Empty) { Data = new[] { value } };
            node.Nodes.AddRange(children);
            return node;
        }

        /// <summary>A row with Budget and Last Year children, as the workflows build them.</summary>
        private static MeasureTreeNode Row(string name, decimal actual, decimal budget, decimal lastYear)
        {
            // Budget comes before Last Year, and the expected rows below depend on that order.
            return Node(name, actual, Node(MeasureLabels.Budget, budget), Node(MeasureLabels.LastYear, lastYear));
        }

        private static MeasureDescription Filter(string name)
        {
            // Name and Value are the same, so the group labels come back as the names passed in.
            return new MeasureDescription { Name = name, Value = name, Kind = Kind.Measure };
        }

        /// <summary>The 15th of the month this many months from now: its week lies in that month.</summary>
        private static DateTime MidMonth(int monthsAhead)
        {
            var now = DateTime.Now;
            // Day 15 exists in every month, so AddMonths never clamps the day and the result stays
            // inside the target month.
            return new DateTime(now.Year, now.Month, 15).AddMonths(monthsAhead);
        }

        [Fact]
        public void Normalize_FollowsMtdOrder_DropsUnmatched_AndZeroClonesMissingChildren()
        {
            // Week rows are reordered to Mtd order A, C: B has no week row and X has no Mtd row.
            // weekA has no Budget, so it gets a zeroed deep clone of mtdA's Budget with its
            // DiffValue child; its "Other" child is dropped and its own LastYear node is kept as
            // is.
            var mtdA = Node("A", 10m, Node(MeasureLabels.Budget, 7m, Node(MeasureLabels.DiffValue, 3m)), Node(MeasureLabels.LastYear, 5m));
            var weekLastYear = Node(MeasureLabels.LastYear, 2m);
            var weekA = Node("A", 1m, weekLastYear, Node("Other", 9m));
            var weekC = Node("C", 3m);
            var data = new MeasureFlashGroupsData
            {
                Week = new List<MeasureTreeNode> { weekC, Node("X", 4m), weekA },
                Mtd = new List<MeasureTreeNode> { mtdA, Node("B", 20m), Node("C", 30m) }
            };

            data.Normalize();

            Assert.Equal(new[] { weekA, weekC }, data.Week);
            Assert.Equal(new[] { MeasureLabels.Budget, MeasureLabels.LastYear }, weekA.Nodes.Select(n => n.Name));
            Assert.Same(weekLastYear, weekA.Nodes[1]);
            var clone = weekA.Nodes[0];
            Assert.NotSame(mtdA.Nodes[0], clone);
            Assert.Equal(new object[] { 0m }, (object[])clone.Data);
            Assert.Equal(MeasureLabels.DiffValue, clone.Nodes.Single().Name);
            Assert.Equal(new object[] { 0m }, (object[])clone.Nodes[0].Data);
            // Zeroing the clone must leave the Mtd tree untouched.
            Assert.Equal(new object[] { 7m }, (object[])mtdA.Nodes[0].Data);
        }

        [Fact]
        public void GroupByNone_TakesFirstNodesAndFilterLabels_AndWeekRowReadsTheDiffNodes()
        {
            // Values are rounded to two places: 120.456 becomes 120.46 and 20.454 becomes 20.45.
            // The row reads the budget, its DiffValue and DiffPercentage, then Last Year's
            // DiffPercentage.
            var sales = Node("Sales", 120.456m,
                Node(MeasureLabels.Budget, 100m, Node(MeasureLabels.DiffValue, 20.454m), Node(MeasureLabels.DiffPercentage, 20.46m)),
                Node(MeasureLabels.LastYear, 80m, Node(MeasureLabels.DiffPercentage, 50.57m)));
            // Data that is a string rather than an array is expected to give an empty row and not
            // to throw.
            var week = Node("All", null, sales, new MeasureTreeNode("Broken", string.Empty) { Data = "n/a" });
            // Six months ahead is never the current month, so nothing here is prorated.
            var month = MidMonth(6);
            var data = new MeasureFlashGroupsData
            {
                Week = new List<MeasureTreeNode> { week, Node("Second", null) },
                Mtd = new List<MeasureTreeNode> { Node("All", null) },
                Filters = new[] { Filter("Sales"), Filter("Orders") }
            };

            // With no grouping, the first Week node is used and the labels come from the filter
            // names, not from the tree.
            var group = data.GroupBy(MeasureSummaryGrouppingTypes.None, month.GetWeekOfYear(), month.Year);

            Assert.Same(week, group.Week);
            Assert.Equal(new[] { "Sales", "Orders" }, group.Labels);
            Assert.Equal(new object[] { 120.46m, 100m, 20.45m, 20.46m, 50.57m }, group.WeekNodes[0]);
            Assert.Empty(group.WeekNodes[1]);
        }

        [Theory]
        [InlineData(6)]
        [InlineData(-12)]
        public void GroupByName_TakesTheNamedGroup_AndOutsideTheCurrentMonthNeitherProratesNorProjects(int monthsAhead)
        {
            // Both +6 and -12 months fall outside the current month; -12 is the same month a year
            // earlier.
            var month = MidMonth(monthsAhead);
            var data = new MeasureFlashGroupsData
            {
                Week = new List<MeasureTreeNode> { Node("Region", null, Row("North", 1m, 1m, 1m)), Node("Web Site", null, Row("site-a", 1m, 1m, 1m), Row("site-b", 1m, 1m, 1m)) },
                Mtd = new List<MeasureTreeNode> { Node("Web Site", null, Row("site-a", 120m, 100m, 80m)) },
                Filters = new[] { Filter("Sales") }
            };

            // The Site grouping picks the "Web Site" node by name and skips "Region". Labels come
            // from its week children, while the rows come from Mtd: 120 against budget 100 gives
            // 20 and 20%, and against last year 80 gives (120/80 - 1) * 100 = 50.
            var group = data.GroupBy(MeasureSummaryGrouppingTypes.Site, month.GetWeekOfYear(), month.Year);

            Assert.Equal(new[] { "site-a", "site-b" }, group.Labels);
            Assert.Equal(new object[] { 120m, 100m, 20m, 20m, 50m }, group.MtdNodes.Single());
            // Outside the current month, run rate equals month-to-date.
            Assert.Equal(new object[] { 120m, 100m, 20m, 20m, 50m }, group.RrNodes.Single());
        }

        [Fact]
        public void CurrentMonth_ProratesMtdAndProjectsRunRate_ExceptPercentAndAvgMeasures()
        {
            var month = MidMonth(0);
            var data = new MeasureFlashGroupsData
            {
                Week = new List<MeasureTreeNode> { Node("All", null) },
                Mtd = new List<MeasureTreeNode> { Node("All", null, Row("Sales", 500m, 7200m, 3600m), Row("Margin %", 30m, 25m, 20m), Row("Avg Order", 30m, 25m, 20m)) },
                Filters = new[] { Filter("Sales") }
            };
            var now = DateTime.Now;
            // The test rebuilds the workflow's proration: in a 30-day month on day 11 at 00:00,
            // dayHours is 240 of 720. Budget becomes 2400 and last year 1200, and run rate is 500
            // / 240 * 720 = 1500.
            decimal monthHours = DateTime.DaysInMonth(now.Year, now.Month) * 24;
            decimal dayHours = (now.Day - 1) * 24 + now.Hour;

            var group = data.GroupBy(MeasureSummaryGrouppingTypes.None, month.GetWeekOfYear(), month.Year);

            var budget = 7200m / monthHours * dayHours;
            var lastYear = 3600m / monthHours * dayHours;
            Assert.Equal(new object[]
            {
                500m, Math.Round(budget, 2), Math.Round(500m - budget, 2),
                Math.Round((500m / budget - 1) * 100, 2), Math.Round((500m / lastYear - 1) * 100, 2)
            }, group.MtdNodes[0]);
            var runRate = Math.Round(500m / dayHours * monthHours, 2);
            Assert.Equal(new object[]
            {
                runRate, 7200m, runRate - 7200m,
                Math.Round((runRate / 7200m - 1) * 100, 2), Math.Round((runRate / 3600m - 1) * 100, 2)
            }, group.RrNodes[0]);
            // Rows whose names carry "%" or "Avg" stay unscaled: 30 against 25 gives 5 and 20%,
            // and against 20 gives 50%.
            Assert.All(group.MtdNodes.Skip(1).Concat(group.RrNodes.Skip(1)),
                row => Assert.Equal(new object[] { 30m, 25m, 5m, 20m, 50m }, row));
        }

        [Fact]
        public void CurrentMonth_GroupWhoseFirstFilterIsAnAverage_IsNotProrated()
        {
            var month = MidMonth(0);
            var data = new MeasureFlashGroupsData
            {
                Week = new List<MeasureTreeNode> { Node("Region", null) },
                Mtd = new List<MeasureTreeNode> { Node("Region", null, Row("North", 120m, 100m, 80m)) },
                Filters = new[] { Filter("Avg Order") }
            };

            // The first filter is an average, so even the North row in the current month keeps its
            // raw month-to-date values.
            var group = data.GroupBy(MeasureSummaryGrouppingTypes.Region, month.GetWeekOfYear(), month.Year);

            Assert.Equal(new object[] { 120m, 100m, 20m, 20m, 50m }, group.MtdNodes.Single());
            Assert.Equal(new object[] { 120m, 100m, 20m, 20m, 50m }, group.RrNodes.Single());
        }

        [Fact]
        public void GroupBy_GroupingWithoutAName_Throws()
        {
            var data = new MeasureFlashGroupsData { Week = new List<MeasureTreeNode>(), Mtd = new List<MeasureTreeNode>() };

            // The Country grouping is expected to throw even when both lists are empty.
            Assert.Throws<ArgumentOutOfRangeException>(() => data.GroupBy(MeasureSummaryGrouppingTypes.Country, 1, 2024));
        }
    }
}
