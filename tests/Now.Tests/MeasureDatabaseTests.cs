/*
 * Checks the distribution-centre, consolidation and revenue workflows against the PostgreSQL
 * database named by the MeasureDB connection string. xUnit builds a new instance for each test, so
 * the constructor empties all six tables every time, and each test inserts only its own rows
 * before it calls the workflow singletons. Exec runs one parameterised statement on its own
 * connection, and Insert turns a list of values into a positional INSERT. Receiving and Invoice
 * fix the column order of the two tables used most. Most rows are placed relative to Today or
 * DateTime.Now, so the expected figures follow from those offsets.
 */
using System;
using System.Configuration;
using System.Linq;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using Now.Business;
using Npgsql;
using Xunit;

namespace Now.Tests
{
    /// <summary>
    /// The measure-database jobs through the workflows as the site creates them, on rows each test
    /// inserts into emptied tables (PostgreSQL from scripts/db.sh).
    /// </summary>
    public class MeasureDatabaseTests
    {
        /// <summary>
        /// Fixed when the class is first used; every test places its rows relative to this
        /// midnight.
        /// </summary>
        private static readonly DateTime Today = DateTime.Today;

        public MeasureDatabaseTests()
        {
            TestSettings.Init();
            // One TRUNCATE clears all six tables, so no earlier test's rows can reach the figures.
            Exec("TRUNCATE receiving, picking, dispatch, dispatched_orders, invoices, registrations");
        }

        private static void Exec(string sql, params object[] values)
        {
            // A new connection per call is disposed by the using blocks; without a transaction,
            // each statement commits by itself.
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["MeasureDB"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                // Unnamed parameters bind by position to $1, $2, … in the order the values are
                // given.
                foreach (var value in values)
                    command.Parameters.Add(new NpgsqlParameter { Value = value });
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static void Insert(string table, params object[] values)
        {
            // Insert("dispatch", t, "L1", 200, 2, 4m) gives "INSERT INTO dispatch VALUES ($1, $2,
            // $3, $4, $5)"; with no column list, the values must follow the table's column order.
            Exec("INSERT INTO " + table + " VALUES (" + string.Join(", ", values.Select((v, i) => "$" + (i + 1))) + ")", values);
        }

        private static void Receiving(DateTime time, string location, string type, int qty, int staff, decimal hours)
        {
            // Columns: time, location, receiving type, quantity, staff, work hours.
            Insert("receiving", time, location, type, qty, staff, hours);
        }

        private static void Invoice(DateTime time, string country, short origin, string sale, int items, decimal revenue)
        {
            // Columns: time, country, origin, sale, items, revenue.
            Insert("invoices", time, country, origin, sale, items, revenue);
        }

        [Fact]
        public void DistributionCentreSummaryDividesTheShownQuantityByWorkHours()
        {
            Receiving(Today.AddHours(9), "L1", "Own Buy", 320, 3, 4);
            Receiving(Today.AddHours(10), "L2", "Supplier", 160, 2, 4);
            Receiving(Today.AddHours(-12), "L1", "Supplier", 120, 1, 4);
            Insert("picking", Today.AddHours(9), "L1", 640, 4, 8m);
            Insert("dispatch", Today.AddHours(9), "L1", 200, 2, 4m);

            var today = DistributionCenterWorkflow.Instance.GetDistributionCenterData(PeriodTypes.Today);
            // Today counts only the two rows after midnight: 320 + 160 = 480 units, 3 + 2 = 5
            // staff and 480 / (4 + 4) = 60 an hour; the row from noon yesterday is left out.
            Assert.Equal((480, 480, 5, 60m), (today.ReceivedQty, today.ReceivedQtyTotal, today.ReceivingStaffQtyUsed, today.ReceivingQtyPerHour));
            // 640 units over 8 hours give 80.
            Assert.Equal((640, 640, 80m), (today.PickedQty, today.PickedQtyTotal, today.PickedQtyPerHour));
            // 200 consignments over 4 hours give 50.
            Assert.Equal((200, 200, 2, 50m), (today.ConsignmentsDispatchedQty, today.ConsignmentsDispatchedQtyTotal, today.DispatchStaffQtyUsed, today.ConsignmentsDispatchedQtyPerHour));

            var week = DistributionCenterWorkflow.Instance.GetDistributionCenterData(PeriodTypes.Week);
            // The week adds yesterday's row: 600 units, 6 staff and 600 / 12 = 50.
            Assert.Equal((600, 600, 6, 50m), (week.ReceivedQty, week.ReceivedQtyTotal, week.ReceivingStaffQtyUsed, week.ReceivingQtyPerHour));
        }

        [Fact]
        public void DistributionCentreSummaryFiltersByLocation()
        {
            Receiving(Today.AddHours(9), "L1", "Own Buy", 320, 3, 4);
            Receiving(Today.AddHours(10), "L2", "Supplier", 150, 2, 3);
            Insert("picking", Today.AddHours(9), "L1", 640, 4, 8m);

            var result = DistributionCenterWorkflow.Instance.GetDistributionCenterData(PeriodTypes.Today, "L2");

            // Only L2 counts: 150 / 3 = 50. The picking row is at L1, so PickedQty is 0.
            Assert.Equal((150, 2, 50m), (result.ReceivedQty, result.ReceivingStaffQtyUsed, result.ReceivingQtyPerHour));
            Assert.Equal(0, result.PickedQty);
        }

        [Fact]
        public void DistributionCentreSummarySkipsSourcesWithoutWorkHours()
        {
            Receiving(Today.AddHours(9), "L1", "Own Buy", 320, 3, 0);
            Insert("dispatch", Today.AddHours(9), "L1", 200, 2, 4m);

            var result = DistributionCenterWorkflow.Instance.GetDistributionCenterData(PeriodTypes.Today);

            // The row with zero work hours is dropped from the quantity, the staff and the rate
            // alike.
            Assert.Equal((0, 0, 0m), (result.ReceivedQty, result.ReceivingStaffQtyUsed, result.ReceivingQtyPerHour));
            // Dispatch, which has hours, still gives 200 / 4 = 50.
            Assert.Equal(50m, result.ConsignmentsDispatchedQtyPerHour);
        }

        [Fact]
        public void ReceivingBreakdownSplitsByReceivingType()
        {
            Receiving(Today.AddHours(9), "L1", "Own Buy", 320, 3, 4);
            Receiving(Today.AddHours(10), "L2", "Supplier", 160, 2, 4);

            var result = DistributionCenterWorkflow.Instance.GetDistributionCenterReceivingData(PeriodTypes.Today);

            Assert.Equal((480, 5, 60m), (result.ReceivedQty, result.ReceivingStaffQtyUsed, result.ReceivingQtyPerHour));
            // Own Buy gives 320 / 4 = 80 and Supplier 160 / 4 = 40, while the total is 480 / 8 =
            // 60.
            Assert.Equal((320, 3, 80m), (result.ReceivedObQty, result.ReceivingObStaffQtyUsed, result.ReceivingObQtyPerHour));
            Assert.Equal((160, 2, 40m), (result.ReceivedSupplierQty, result.ReceivingSupplierStaffQtyUsed, result.ReceivingSupplierQtyPerHour));
        }

        [Fact]
        public void UnitStatisticsSumByInterval()
        {
            var yesterday = Today.AddDays(-1);
            Receiving(yesterday.AddHours(9), "L1", "Own Buy", 100, 1, 2);
            Receiving(Today.AddHours(9), "L1", "Own Buy", 300, 1, 2);
            Receiving(Today.AddHours(11), "L2", "Supplier", 20, 1, 2);
            Insert("picking", yesterday.AddHours(9), "L1", 70, 1, 1.5m);
            Insert("picking", yesterday.AddHours(13), "L1", 30, 1, 2m);
            Insert("dispatch", Today.AddHours(9), "L1", 40, 1, 2m);
            var workflow = DistributionCenterWorkflow.Instance;

            // Received units by day: 100 yesterday and 300 + 20 = 320 today.
            Assert.Equal(new[] { (yesterday, 100), (Today, 320) }, workflow.GetReceivedUnitsStatistics("day").Select(u => (u.Period, u.Units)));
            // Picked units: 70 + 30 = 100 yesterday.
            Assert.Equal(new[] { (yesterday, 100) }, workflow.GetPickedUnitsStatistics("day").Select(u => (u.Period, u.Units)));
            Assert.Equal(new[] { (Today, 40) }, workflow.GetDispatchedUnitsStatistics("day").Select(u => (u.Period, u.Units)));
            // Hour intervals keep the two picking rows apart, each with its own work hours.
            Assert.Equal(new[] { (yesterday.AddHours(9), 1.5m), (yesterday.AddHours(13), 2m) }, workflow.GetPickingTimeStatistics("hour").Select(u => (u.Period, u.WorkHours)));
        }

        [Fact]
        public void ConsolidationCountsOrdersAndDeliveryCosts()
        {
            var now = DateTime.Now.AddSeconds(-1);
            var yesterday = Today.AddDays(-1).AddHours(8);
            Insert("dispatched_orders", now, "AU", 10.5m);
            Insert("dispatched_orders", now, "NZ", 4m);
            Insert("dispatched_orders", yesterday, "AU", 2m);
            var workflow = ConsolidationWorkflow.Instance;

            // Without arguments, the stats give today's orders in the current hour: the two rows
            // just inserted.
            Assert.Equal(new[] { (now.Hour, 2) }, workflow.GetDispatchedOrdersStats().Select(o => (o.Hour, o.OrdersQty)));
            // From yesterday's midnight up to Today only the 08:00 row counts; today's rows fall
            // outside.
            Assert.Equal(new[] { (8, 1) }, workflow.GetDispatchedOrdersStats(yesterday.Date, Today).Select(o => (o.Hour, o.OrdersQty)));
            // The per-country figures hold only today's rows, so yesterday's AU order is not among
            // them.
            Assert.Equal(new[] { ("AU", 1, 10.5m), ("NZ", 1, 4m) }, workflow.GetDeliveryCostCountriesStatistics().Select(c => (c.Country, c.OrdersQty, c.DeliveryCosts)));
            var total = workflow.GetTotalDeliveryCosts();
            // The total takes all three orders: 10.5 + 4 + 2 = 16.5.
            Assert.Equal((3, 16.5m), (total.OrdersQty, total.DeliveryCosts));
            Assert.Equal(new[] { (yesterday.Date, 1), (Today, 2) }, workflow.GetDipatchedOrdersByDate("day").Select(o => (o.Period, o.OrdersQty)));
        }

        [Fact]
        public void RevenuesByPeriodGiveTodayInFullAndOtherPeriodsWithoutMomentFigures()
        {
            var now = DateTime.Now;
            Invoice(now.AddSeconds(-20), "AU", 0, "S1", 2, 100m);
            Invoice(now.AddMinutes(-2), "NZ", 1, "S2", 3, 50m);
            Invoice(Today.AddHours(-12), "AU", 0, "S1", 1, 40m);

            var revenues = RevenueWorkflow.Instance.GetRevenues();

            var today = revenues[PeriodTypes.Today.ToString()];
            // Today: 100 + 50 = 150 both for the day and for the last hour, but only the
            // 20-second-old 100 for the last minute; 2 orders, 2 + 3 items, and 150 / 2 = 75 per
            // order.
            Assert.Equal((150m, 150m, 100m, 2L, 5L, 75m), (today.PerDay, today.PerHour, today.PerMinute, today.OrdersCount, today.ItemsCount, today.AvgOrder));
            var yesterday = revenues[PeriodTypes.Yesterday.ToString()];
            // Yesterday's noon invoice gives 40 with no per-hour or per-minute figure.
            Assert.Equal((40m, 0m, 0m, 1L, 1L, 40m), (yesterday.PerDay, yesterday.PerHour, yesterday.PerMinute, yesterday.OrdersCount, yesterday.ItemsCount, yesterday.AvgOrder));
        }

        [Fact]
        public void HistoricalSumsThePeriodByCountryAndSale()
        {
            var day = new DateTime(2024, 3, 1);
            Invoice(day.AddHours(9), "AU", 0, "S1", 2, 100m);
            Invoice(day.AddHours(23).AddMinutes(10), "AU", 0, "S2", 1, 60m);
            Invoice(day.AddDays(1).AddSeconds(-30), "NZ", 1, "S1", 3, 30m);
            Invoice(day.AddDays(1), "NZ", 1, "S1", 1, 500m);

            // The period runs from 1 March up to, but not including, 2 March, so the midnight
            // invoice of 500 is left out.
            var result = RevenueWorkflow.Instance.GetHistorical(new Period { From = day, To = day.AddDays(1) });

            var now = result.Now;
            // 100 + 60 + 30 = 190 for the day; the last hour before the end holds 60 + 30 = 90 and
            // the last minute 30; 190 / 3 rounded gives 63.33.
            Assert.Equal((190m, 90m, 30m, 3L, 6L, 63.33m), (now.PerDay, now.PerHour, now.PerMinute, now.OrdersCount, now.ItemsCount, now.AvgOrder));
            // AU: 100 + 60 from 2 orders with 2 + 1 items; NZ: 30 from 1 order with 3 items.
            Assert.Equal(new[] { ("AU", 160m, 2L, 3L), ("NZ", 30m, 1L, 3L) }, result.Countries.Select(c => (c.Country, c.Revenue, c.OrdersCount, c.ItemsCount)));
            // S1: 100 + 30 from 2 orders with 2 + 3 items; S2: 60 from 1 order.
            Assert.Equal(new[] { ("S1", 130m, 2L, 5L), ("S2", 60m, 1L, 1L) }, result.Sales.Select(s => (s.Sale, s.Revenue, s.OrdersCount, s.ItemsCount)));
        }

        [Fact]
        public void HistoricalOfAnEmptyPeriodIsZero()
        {
            Invoice(new DateTime(2024, 3, 2), "AU", 0, "S1", 2, 100m);

            var result = RevenueWorkflow.Instance.GetHistorical(new Period { From = new DateTime(2024, 3, 1), To = new DateTime(2024, 3, 2) });

            // An invoice exactly at the period's end is excluded, and with no orders the average
            // is 0.
            Assert.Equal((0m, 0L, 0L, 0m), (result.Now.PerDay, result.Now.OrdersCount, result.Now.ItemsCount, result.Now.AvgOrder));
            Assert.Empty(result.Countries);
            Assert.Empty(result.Sales);
        }

        [Fact]
        public void RevenueSeriesGiveTodayByHourForTheCountry()
        {
            Invoice(Today.AddHours(5).AddMinutes(10), "AU", 0, "S1", 1, 100m);
            Invoice(Today.AddHours(5).AddMinutes(40), "AU", 1, "S1", 1, 50m);
            Invoice(Today.AddHours(7), "AU", 1, "S1", 1, 30m);
            Invoice(Today.AddHours(5), "NZ", 0, "S1", 1, 999m);

            var series = RevenueWorkflow.Instance.GetRevenueSeries("AU");

            // Keys: "A", then "S", then one per origin from 0 to 2.
            Assert.Equal(new[] { "A", "S", "0", "1", "2" }, series.Keys);
            // "A" runs on: 100 + 50 = 150 by hour 5 and 150 + 30 = 180 by hour 7; NZ's 999 never
            // counts.
            Assert.Equal(new[] { (5, 150m), (7, 180m) }, series["A"].Select(p => (p.Hour, p.Revenue)));
            // "S" holds each hour's own revenue.
            Assert.Equal(new[] { (5, 150m), (7, 30m) }, series["S"].Select(p => (p.Hour, p.Revenue)));
            Assert.Equal(new[] { (5, 50m), (7, 30m) }, series["1"].Select(p => (p.Hour, p.Revenue)));
            // No invoice has origin 2, so its series is empty.
            Assert.Empty(series["2"]);
        }

        [Fact]
        public void SectorsSpanTheHourlyRevenueOfTheLastThreeMonths()
        {
            Invoice(Today.AddDays(-2).AddHours(10).AddMinutes(15), "AU", 0, "S1", 1, 100m);
            Invoice(Today.AddDays(-2).AddHours(10).AddMinutes(45), "AU", 0, "S1", 1, 60m);
            Invoice(Today.AddDays(-3).AddHours(10), "AU", 0, "S1", 1, 40m);
            Invoice(Today.AddDays(-1).AddHours(11), "AU", 0, "S1", 1, 70m);
            Invoice(Today.AddMonths(-4).AddHours(10), "AU", 0, "S1", 1, 1000m);

            var sectors = RevenueWorkflow.Instance.GetSectors();

            // The four-month-old invoice falls outside, leaving hours 10 and 11.
            Assert.Equal(new[] { 10, 11 }, sectors.Keys);
            // Hour 10 totals per day: 100 + 60 = 160 two days back and 40 three days back, so min
            // 40, mean 100 and max 160.
            Assert.Equal((40m, 100m, 160m), (sectors[10].Min, sectors[10].Avg, sectors[10].Max));
            Assert.Equal((70m, 70m, 70m), (sectors[11].Min, sectors[11].Avg, sectors[11].Max));
        }

        [Fact]
        public void FlashFrenzyLiveSeriesCountRevenueAndRegistrationsByHour()
        {
            var start = new DateTime(2024, 5, 20);
            Invoice(start.AddHours(9).AddMinutes(10), "AU", 0, "S1", 1, 100m);
            Invoice(start.AddHours(9).AddMinutes(50), "AU", 0, "S1", 1, 20m);
            Invoice(start.AddHours(25), "AU", 0, "S1", 1, 30m);
            Invoice(start.AddHours(36), "AU", 0, "S1", 1, 500m);
            // Minutes 545, 550 and 590 are 09:05, 09:10 and 09:50; minute 1500 is 01:00 the next
            // day.
            foreach (var minutes in new[] { 545, 550, 590, 1500 })
                Insert("registrations", start.AddMinutes(minutes));
            // The period ends at start + 36 hours, so the 500 invoice placed exactly there is left
            // out.
            var period = new Period { From = start, To = start.AddHours(36) };
            int day = start.ToIntDateTime().Date;

            // 100 + 20 = 120 in hour 9, then 30 at 01:00 the next day.
            Assert.Equal(new[] { (day, 9, 120m), (day + 1, 1, 30m) }, RevenueWorkflow.Instance.GetHourRevenue(period).Select(r => (r.Date, r.Time, r.Revenue)));
            Assert.Equal(new[] { (day, 9, 3L), (day + 1, 1, 1L) }, RevenueWorkflow.Instance.GetHourRegistrations(period).Select(r => (r.Date, r.Time, r.Users)));
        }

        [Fact]
        public void WithoutTheDatabaseTheWorkflowsGenerateFigures()
        {
            // Switches the workflows to generated figures; the finally block restores "true" even
            // when an assertion fails, so later tests use the database again.
            TestSettings.Set("UseDbRepository", "false");
            try
            {
                var summary = DistributionCenterWorkflow.Instance.GetDistributionCenterData(PeriodTypes.Today);
                Assert.InRange(summary.ReceivedQty, 500, 999);
                // The generated rate is the quantity divided by 80 hours.
                Assert.Equal(summary.ReceivedQty / 80m, summary.ReceivingQtyPerHour);
                Assert.InRange(ConsolidationWorkflow.Instance.GetTotalDeliveryCosts().OrdersQty, 1000, 4999);
                Assert.InRange(RevenueWorkflow.Instance.GetRevenues()[PeriodTypes.Today.ToString()].PerDay, 50000m, 99999m);
            }
            finally
            {
                TestSettings.Set("UseDbRepository", "true");
            }
        }
    }
}
