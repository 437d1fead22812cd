/*
 * Stands in for the measure database with random figures: each call draws fresh values from fixed
 * ranges, so two calls with the same arguments rarely agree, and most arguments (periods,
 * locations, types, country, origin) are not read. Methods keyed by an interval string share
 * Starts for their twelve time points, and the hourly revenue and registration methods share Hours
 * for their time axis. GetRevenueNow builds on GetBasicRevenueNow, and the date-range overload of
 * GetDispatchedOrdersStats builds on the single-date one. Results are materialised with ToList, so
 * the random draws and the clock readings happen inside each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using Now.Entities;
using Now.Repositories.AccessEntities;

namespace Now.Repositories.Mock
{
    /// <summary>
    /// Development repository: every call returns new random figures in plausible ranges.
    /// </summary>
    public class MockMeasureDataRepository : IMeasureDataRepository
    {
        /// <summary>
        /// The five country codes feed both the consolidation rows and the country rows, so both
        /// lists have five entries in this order.
        /// </summary>
        private static readonly string[] Countries = { "AU", "NZ", "SG", "HK", "MY" };
        /// <summary>
        /// Next(min, max) excludes max, so a range of 50 to 200 yields 50 through 199.
        /// </summary>
        private readonly Random _random = new Random();

        public IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime date)
        {
            // Gives one row per hour from midnight through the hour of date, so a date at 09:40
            // gives ten rows, hours 0 to 9.
            return Enumerable.Range(0, date.Hour + 1).Select(h => new DispatchedOrdersForPeriod { Hour = h, OrdersQty = _random.Next(50, 200) }).ToList();
        }

        public IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime from, DateTime to)
        {
            // Ignores to and the time of from. Asking for the last hour of from's day always
            // yields the full 24 rows, hours 0 to 23.
            return GetDispatchedOrdersStats(from.Date.AddHours(23));
        }

        public IEnumerable<ConsolidationLocationSummary> GetConsolidationLocationStatistics(DateTime from, DateTime to)
        {
            return Countries.Select(c => new ConsolidationLocationSummary { Country = c, OrdersQty = _random.Next(100, 1000), DeliveryCosts = _random.Next(1000, 10000) }).ToList();
        }

        public TotalDeliveryCosts GetTotalDeliveryCosts()
        {
            return new TotalDeliveryCosts { OrdersQty = _random.Next(1000, 5000), DeliveryCosts = _random.Next(10000, 50000) };
        }

        public IEnumerable<DispatchedOrdersInPeriod> GetDispatchedOrdersByDate(string interval)
        {
            return Starts(interval).Select(p => new DispatchedOrdersInPeriod { Period = p, OrdersQty = _random.Next(500, 1000) }).ToList();
        }

        public ReceivingData GetReceivingData(Period period, string type, string locationCode)
        {
            // Only the two quantities vary, and the total is a separate draw times ten (5000 to
            // 9990 in steps of ten), so it always exceeds the period figure. Staff and work hours
            // are fixed at 10 and 80, and the picking and dispatch figures below follow the same
            // shape.
            return new ReceivingData { receivedQty = _random.Next(500, 1000), receivedQtyTotal = _random.Next(500, 1000) * 10, staffQtyUsedTotal = 10, workHoursTotal = 80 };
        }

        public PickingData GetPickingData(Period period, string locationCode)
        {
            return new PickingData { pickedQty = _random.Next(500, 1000), pickedQtyTotal = _random.Next(500, 1000) * 10, staffQtyUsedTotal = 10, workHoursTotal = 80 };
        }

        public DispatchData GetDispatchData(Period period, string locationCode)
        {
            return new DispatchData { consignmentsDispatchedQty = _random.Next(500, 1000), consignmentsDispatchedQtyTotal = _random.Next(500, 1000) * 10, staffQtyUsedTotal = 10, workHoursTotal = 80 };
        }

        public IEnumerable<ReceivedUnitsInPeriod> GetReceivedUnitsStatistics(string interval)
        {
            return Starts(interval).Select(p => new ReceivedUnitsInPeriod { Period = p, Units = _random.Next(500, 1000) }).ToList();
        }

        public IEnumerable<DispatchedUnitsInPeriod> GetDispatchedUnitsStatistics(string interval)
        {
            return Starts(interval).Select(p => new DispatchedUnitsInPeriod { Period = p, Units = _random.Next(500, 1000) }).ToList();
        }

        public IEnumerable<PickedUnitsInPeriod> GetPickedUnitsStatistics(string interval)
        {
            return Starts(interval).Select(p => new PickedUnitsInPeriod { Period = p, Units = _random.Next(500, 1000) }).ToList();
        }

        public IEnumerable<PickingTimeInPeriod> GetPickingTimeStatistics(string interval)
        {
            return Starts(interval).Select(p => new PickingTimeInPeriod { Period = p, WorkHours = _random.Next(40, 80) }).ToList();
        }

        public RevenueNow GetRevenueNow(Period period, bool isFull)
        {
            // Starts from the basic figures, so PerDay, PerHour and PerMinute come from the same
            // draw as in GetBasicRevenueNow.
            var result = GetBasicRevenueNow(period);
            result.OrdersCount = _random.Next(500, 1000);
            // Items are always three per order.
            result.ItemsCount = result.OrdersCount * 3;
            // Orders are at least 500, so the division never meets zero; for example, 60000 over
            // 800 orders gives 75.
            result.AvgOrder = Math.Round(result.PerDay / result.OrdersCount, 2);
            // Without isFull the last-hour and last-minute figures are zeroed rather than left
            // out, so callers still receive them, as 0.
            if (!isFull)
                result.PerHour = result.PerMinute = 0;
            return result;
        }

        public RevenueNow GetBasicRevenueNow(Period period)
        {
            // The ranges keep PerMinute below PerHour and PerHour below PerDay.
            return new RevenueNow { PerDay = _random.Next(50000, 100000), PerHour = _random.Next(2000, 5000), PerMinute = _random.Next(30, 90) };
        }

        public IEnumerable<CountrySummary> GetCountriesStatistics(Period period)
        {
            return Countries.Select(c => new CountrySummary { Country = c, Revenue = _random.Next(10000, 20000), OrdersCount = _random.Next(100, 200), ItemsCount = _random.Next(300, 600) }).ToList();
        }

        public IEnumerable<SaleSummary> GetSalesStatistics(Period period)
        {
            // Five sales named Sale 1 to Sale 5.
            return Enumerable.Range(1, 5).Select(i => new SaleSummary { Sale = "Sale " + i, Revenue = _random.Next(10000, 20000), OrdersCount = _random.Next(100, 200), ItemsCount = _random.Next(300, 600) }).ToList();
        }

        public IEnumerable<DailyPart> GetRevenueSeries(bool accrual, string country, byte? origin)
        {
            decimal total = 0;
            // Always gives 24 hours, whatever the time of day. With accrual, the assignment total
            // += draw yields the new sum, so draws of 3000 and 4000 give 3000 then 7000. ToList
            // runs the lambda at once and in hour order, which the running total depends on.
            return Enumerable.Range(0, 24).Select(h => new DailyPart { Hour = h, Revenue = accrual ? total += _random.Next(2000, 5000) : _random.Next(2000, 5000) }).ToList();
        }

        public Dictionary<int, SpeedoSectors> GetRevenueSectors(DateTime since)
        {
            // Keys run from 0 to 23 whatever since is, and the disjoint ranges keep Min below Avg
            // below Max in every sector.
            return Enumerable.Range(0, 24).ToDictionary(h => h, h => new SpeedoSectors { Min = _random.Next(1000, 2000), Avg = _random.Next(2000, 4000), Max = _random.Next(4000, 6000) });
        }

        public IEnumerable<RevenueData> GetHourRevenue(Period period)
        {
            // Each hour from Hours gets one random revenue, and Date and Time are copied from its
            // IntDateTime.
            return Hours(period).Select(t => new RevenueData { Date = t.Date, Time = t.Time, Revenue = _random.Next(2000, 5000) }).ToList();
        }

        public IEnumerable<RegistrationData> GetHourRegistrations(Period period)
        {
            return Hours(period).Select(t => new RegistrationData { Date = t.Date, Time = t.Time, Users = _random.Next(10, 100) }).ToList();
        }

        /// <summary>The starts of the last twelve intervals up to now.</summary>
        private static IEnumerable<DateTime> Starts(string interval)
        {
            var now = DateTime.Now;
            // Truncates now to the whole hour. The other intervals use its Date, so they count
            // back from midnight today.
            var start = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
            Func<int, DateTime> back;
            switch (interval)
            {
                case "hour": back = i => start.AddHours(-i); break;
                // Weeks step back seven days from today, not from a week start. Months keep
                // today's day of month, and AddMonths moves it to the month's last day when that
                // day does not exist.
                case "week": back = i => start.Date.AddDays(-7 * i); break;
                case "month": back = i => start.Date.AddMonths(-i); break;
                // Any other string, null and "day" included, steps back whole days.
                default: back = i => start.Date.AddDays(-i); break;
            }
            // back(11 - i) puts the oldest start first and the current one last; at 14:37 with
            // "hour" this gives 03:00 through 14:00 today.
            return Enumerable.Range(0, 12).Select(i => back(11 - i));
        }

        /// <summary>The hours of the period up to now.</summary>
        private static IEnumerable<IntDateTime> Hours(Period period)
        {
            // Caps the end at the current time, so a period reaching into the future stops at now.
            var end = period.StrictTo < DateTime.Now ? period.StrictTo : DateTime.Now;
            // Looks back at most three days from end, so an open or long period is cut to that
            // window. A start later than end makes the loop yield nothing.
            var from = period.StrictFrom > end.AddDays(-3) ? period.StrictFrom : end.AddDays(-3);
            // The first hour is from truncated to the hour, and the loop stops before end. So an
            // end at 14:37 with the three-day limit gives 73 hours, from 14:00 three days earlier
            // through 14:00. As an iterator it reads the clock when enumerated, not when called.
            for (var t = from.Date.AddHours(from.Hour); t < end; t = t.AddHours(1))
                yield return t.ToIntDateTime();
        }
    }
}
