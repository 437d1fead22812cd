/*
 * Builds the rows of a flash report for one measure group in three views: week, month-to-date and
 * run rate. A private constructor finds the month the requested week starts in, and uses the
 * current clock to count how many hours of that month have passed. The public constructors then
 * pick the week, MTD and run-rate trees, either the first of each or the one matching a group
 * name. Each Nodes property maps every child measure, once and then cached, to a five-value row:
 * actual, budget, difference to budget, percent to budget and percent to last year. In the current
 * month, MTD scales budget and last year down to the elapsed hours, while run rate scales actual
 * up to the whole month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraririxKernel.Globalization;
using DraririxKernel.Extensions;
using DraririxSale.MeasuresService.Contracts;
using DraririxSale.MeasuresService.WebService.Client;

namespace Now.Entities.Measure
{
    public class MeasureFlashGroupData
    {
        /// <summary>
        /// Day of the month taken from the clock at construction, not from the requested week.
        /// </summary>
        private readonly int _dayNumber;
        private readonly int _monthDays;
        private readonly int _monthHours;
        /// <summary>
        /// Hours of the month already passed at construction, counted from the start of day 1.
        /// </summary>
        private readonly int _monthHoursElapsed;
        /// <summary>
        /// When false, the MTD and run-rate rows use their values as supplied, with no scaling by
        /// elapsed hours.
        /// </summary>
        private readonly bool _isCurrentMonth;
        /// <summary>
        /// The row lists are built on first read of the matching property and reused after that.
        /// </summary>
        private List<object[]> weekNodes;
        private List<object[]> weekNodesNormalize;
        private List<object[]> mtdNodes;
        private List<object[]> rrNodes;
        public string[] Labels;

        /// <summary>
        /// The month comes from the start of the week, but the day count uses the requested year.
        /// Example: on day 15 at 10:00 in a 30-day month, _monthHours is 720 and _monthHoursElapsed
        /// is 14*24+10 = 346.
        /// </summary>
        private MeasureFlashGroupData(int week, int year)
        {
            var weekPeriod = CultureHelper.GetWeekPeriod(year, week);
            var month = weekPeriod.StrictFrom.Month;
            var now = DateTime.Now;

            _dayNumber = now.Day;
            _monthDays = DateTime.DaysInMonth(year, month);
            _isCurrentMonth = month == now.Month && weekPeriod.StrictFrom.Year == now.Year;
            _monthHours = _monthDays*24;
            _monthHoursElapsed = ((_dayNumber - 1)*24) + now.Hour;
        }

        /// <summary>
        /// Takes the first tree of each view. Labels are the filter names, or an empty array when
        /// IsAny reports no filters.
        /// </summary>
        public MeasureFlashGroupData(IEnumerable<MeasureDescription> filters, int week, int year, MeasureFlashGroupsData data) : this(week, year)
        {
            Week = data.Week.First();
            Mtd = data.Mtd.First();
            Rr = data.Rr.First();
            Labels = (filters.IsAny()) ? filters.Select(filter => filter.Name).ToArray() : new string[0];
        }

        public MeasureFlashGroupData(string groupName, int week, int year, MeasureFlashGroupsData data) : this(week, year)
        {
            var filter = data.Filters.FirstOrDefault();
            // A first filter whose name has "%" or "Avg" turns off hour scaling for the whole
            // object. The AND can only clear the flag, never set it.
            if (filter != null) _isCurrentMonth = (!filter.Name.Contains("%") && !filter.Name.Contains("Avg")) && _isCurrentMonth;
            // Labels come from the week group's children, so they follow the same order as
            // WeekNodes.
            Week = GetGroupOfMeasure(groupName, data.Week);
            Mtd = GetGroupOfMeasure(groupName, data.Mtd);
            Rr = GetGroupOfMeasure(groupName, data.Rr);
            Labels = GetGroupLabels(Week);
        }
        #region => Properties

        public MeasureTreeNode Week { get; set; }
        public MeasureTreeNode Mtd { get; set; }
        public MeasureTreeNode Rr { get; set; }

        public List<object[]> WeekNodes
        {
            // The list is built once. Replacing Week later does not rebuild it, and a null Week
            // throws here.
            get { return weekNodes ?? (weekNodes = Week.Nodes.Select(GetWeekMeasureData).ToList()); }
        }

        public List<object[]> MtdNodes
        {
            get { return mtdNodes ?? (mtdNodes = Mtd.Nodes.Select(GetMtdMeasureData).ToList()); }
        }

        public List<object[]> RrNodes
        {
            get { return rrNodes ?? (rrNodes = Rr.Nodes.Select(GetRrMeasureData).ToList()); }
        }
        #endregion

        #region => Methods
        private MeasureTreeNode GetGroupOfMeasure(string groupName, IEnumerable<MeasureTreeNode> data)
        {
            // First throws InvalidOperationException when no tree has that name, so the
            // constructor fails for an unknown group.
            return data.First(p => p.Name == groupName);
        }

        private string[] GetGroupLabels(MeasureTreeNode group)
        {
            return group.Nodes.Select(n => n.Name).ToArray();
        }

        /// <summary>
        /// Week rows take the budget difference and percentages from child nodes as supplied,
        /// instead of computing them. A missing Budget or LastYear child leaves its values at 0.
        /// </summary>
        private object[] GetWeekMeasureData(MeasureTreeNode measure)
        {
            object[] result;
            try
            {
            var budget = measure.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.Budget);
            var lastYear = measure.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.LastYear);
            // Data must be an object[]. A null first element converts to 0.
            var actual = Convert.ToDecimal(((object[])(measure.Data)).FirstOrDefault());
            var budgetValue = 0.00M;
            var diffLastYearPercent = 0.00M;
            var diffBudget = 0.00M;
            var diffBudgetPercent = 0.00M;

            if (budget != null)
            {
                budgetValue = Convert.ToDecimal(((object[])(budget.Data)).FirstOrDefault());
                var diffBudgetNode = budget.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.DiffValue);
                if (diffBudgetNode != null)
                {
                    diffBudget = Convert.ToDecimal(((object[])(diffBudgetNode.Data)).FirstOrDefault());
                }
                var diffBudgetNodePercent = budget.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.DiffPercentage);
                if (diffBudgetNodePercent != null)
                {
                    diffBudgetPercent = Convert.ToDecimal(((object[])(diffBudgetNodePercent.Data)).FirstOrDefault());
                }
            }
            if (lastYear != null)
            {
                var diffLastYearNode = lastYear.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.DiffPercentage);
                if (diffLastYearNode != null) diffLastYearPercent = Convert.ToDecimal(((object[])(diffLastYearNode.Data)).FirstOrDefault());
            }
            // The order of the row values is the same in all three row builders.
            result = new object[]
            {
                Math.Round(actual, 2),
                Math.Round(budgetValue, 2),
                Math.Round(diffBudget, 2),
                Math.Round(diffBudgetPercent, 2),
                Math.Round(diffLastYearPercent, 2)
            };

            }
            catch (Exception)
            {
                // Any failure, such as Data not being an object[] or a value that cannot convert,
                // gives an empty row instead of throwing.
                result = new object[] { };
            }

            return result;
        }

        /// <summary>
        /// MTD rows compute their differences from actual against budget and last year. Both are
        /// prorated while the month is in progress.
        /// </summary>
        private object[] GetMtdMeasureData(MeasureTreeNode measure)
        {
            object[] result;
            try
            {
                var budget = measure.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.Budget);
                var lastYear = measure.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.LastYear);
                var actual = Convert.ToDecimal(((object[])(measure.Data)).FirstOrDefault());
                var budgetValue = (budget != null) ? Convert.ToDecimal(((object[])(budget.Data)).FirstOrDefault()) : 0.00M;
                var lastYearValue = (lastYear != null) ? Convert.ToDecimal(((object[])(lastYear.Data)).FirstOrDefault()) : 0.00M;


                if (_isCurrentMonth)
                {
                    // Percentage and average measures are not additive over time, so they are
                    // never prorated.
                    if (!measure.Name.Contains("%") && !measure.Name.Contains("Avg"))
                    {
                        // Division runs before multiplication. Example: budget 1000 with 720 month
                        // hours and 346 elapsed gives 1000/720*346 ≈ 480.56.
                        budgetValue = (budgetValue/_monthHours)*_monthHoursElapsed;
                        lastYearValue = (lastYearValue/_monthHours)*_monthHoursElapsed;
                    }
                }

                var diffBudget = actual - budgetValue;
                // Example: actual 500 against budget 480.56 gives (500/480.56 - 1)*100 ≈ 4.05. A
                // zero budget yields 0 instead of dividing by zero.
                var diffBudgetPercent = (budgetValue != 0) ? ((actual/budgetValue) - decimal.One)*100 : 0.00M;
                var diffLastYearPercent = (lastYearValue != 0) ? ((actual/lastYearValue) - decimal.One)*100 : 0.00M;
                result = new object[]
                {
                    Math.Round(actual, 2),
                    Math.Round(budgetValue, 2),
                    Math.Round(diffBudget, 2),
                    Math.Round(diffBudgetPercent, 2),
                    Math.Round(diffLastYearPercent, 2)
                };
            }
            catch (Exception)
            {
                result = new object[] { };
            }
            return result;
        }

        /// <summary>
        /// Run-rate rows project actual to a full month and compare it with the unscaled budget and
        /// last-year values.
        /// </summary>
        private object[] GetRrMeasureData(MeasureTreeNode measure)
        {
            object[] result;
            try
            {
                var budget = measure.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.Budget);
                var lastYear = measure.Nodes.FirstOrDefault(n => n.Name == MeasureLabels.LastYear);
                var actual = Convert.ToDecimal(((object[])(measure.Data)).FirstOrDefault());
                var budgetValue = (budget != null) ? Convert.ToDecimal(((object[])(budget.Data)).FirstOrDefault()) : 0.00M;
                var lastYearValue = (lastYear != null) ? Convert.ToDecimal(((object[])(lastYear.Data)).FirstOrDefault()) : 0.00M;


                if (_isCurrentMonth)
                {
                    // _monthHoursElapsed is 0 during the first hour of day 1, which the guard
                    // skips to avoid dividing by zero.
                    if (!measure.Name.Contains("%") && !measure.Name.Contains("Avg") && _monthHoursElapsed != 0)
                        actual = Math.Round(actual/_monthHoursElapsed*_monthHours, 2);
                }

                var diffBudget = actual - budgetValue;
                var diffBudgetPercent = (budgetValue != 0) ? ((actual/budgetValue) - decimal.One)*100 : 0.00M;
                var diffLastYearPercent = (lastYearValue != 0) ? ((actual/lastYearValue) - decimal.One)*100 : 0.00M;
                result = new object[]
                {
                    Math.Round(actual, 2),
                    Math.Round(budgetValue, 2),
                    Math.Round(diffBudget, 2),
                    Math.Round(diffBudgetPercent, 2),
                    Math.Round(diffLastYearPercent, 2)
                };
            }
            catch (Exception)
            {
                // As in the other builders, any exception yields an empty row.
                result = new object[] {};
            }
            return result;
        }
        #endregion
    }
}
