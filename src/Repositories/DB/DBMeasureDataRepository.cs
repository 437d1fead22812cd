/*
 * Runs parameterised SQL against PostgreSQL through Npgsql and maps the result rows into the
 * entity classes. Every public method goes through Query, which opens a fresh connection per call,
 * binds the given values as $1, $2 and onward, and reads all rows into a list before closing.
 * Nothing is kept between calls except the connection string. Work serves the three per-period
 * work queries and ByInterval the time-bucketed ones, sharing one SQL shape over the receiving,
 * picking and dispatch tables. Revenue serves both revenue-now methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using Now.Entities;
using Now.Repositories.AccessEntities;
using Npgsql;

namespace Now.Repositories.DB
{
    /// <summary>
    /// Reads the measure database (schema in MeasureDB.sql). Periods are [StrictFrom, StrictTo).
    /// </summary>
    public class DBMeasureDataRepository : IMeasureDataRepository
    {
        private readonly string _connectionString;

        public DBMeasureDataRepository(string connectionString)
        {
            _connectionString = connectionString;
        }

        public IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime date)
        {
            // Covers the whole calendar day of date, whatever its time, from midnight up to the
            // next midnight.
            return GetDispatchedOrdersStats(date.Date, date.Date.AddDays(1));
        }

        public IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime from, DateTime to)
        {
            // Hours without dispatches produce no row, so the result can skip hours instead of
            // listing zeros.
            return Query("SELECT extract(hour FROM dispatched_time)::int, count(*)::int FROM dispatched_orders " +
                         "WHERE dispatched_time >= $1 AND dispatched_time < $2 GROUP BY 1 ORDER BY 1",
                r => new DispatchedOrdersForPeriod { Hour = r.GetInt32(0), OrdersQty = r.GetInt32(1) }, from, to);
        }

        public IEnumerable<ConsolidationLocationSummary> GetConsolidationLocationStatistics(DateTime from, DateTime to)
        {
            return Query("SELECT country, count(*)::int, sum(delivery_cost) FROM dispatched_orders " +
                         "WHERE dispatched_time >= $1 AND dispatched_time < $2 GROUP BY 1 ORDER BY 1",
                r => new ConsolidationLocationSummary { Country = r.GetString(0), OrdersQty = r.GetInt32(1), DeliveryCosts = r.GetDecimal(2) }, from, to);
        }

        public TotalDeliveryCosts GetTotalDeliveryCosts()
        {
            // Without GROUP BY the aggregate returns exactly one row even for an empty table, and
            // coalesce turns that case's null sum into 0, so Single sees one row.
            return Query("SELECT count(*)::int, coalesce(sum(delivery_cost), 0) FROM dispatched_orders",
                r => new TotalDeliveryCosts { OrdersQty = r.GetInt32(0), DeliveryCosts = r.GetDecimal(1) }).Single();
        }

        public IEnumerable<DispatchedOrdersInPeriod> GetDispatchedOrdersByDate(string interval)
        {
            // interval is date_trunc's field argument, such as 'hour', 'day', 'week' or 'month'.
            // It is bound as a parameter, not spliced into the SQL.
            return Query("SELECT date_trunc($1, dispatched_time), count(*)::int FROM dispatched_orders GROUP BY 1 ORDER BY 1",
                r => new DispatchedOrdersInPeriod { Period = r.GetDateTime(0), OrdersQty = r.GetInt32(1) }, interval);
        }

        public ReceivingData GetReceivingData(Period period, string type, string locationCode)
        {
            // type narrows the query to one receiving_type; a null type drops that condition
            // altogether.
            return Work("receiving", period, locationCode, type,
                r => new ReceivingData { receivedQty = r.GetInt32(0), receivedQtyTotal = r.GetInt32(1), staffQtyUsedTotal = r.GetInt32(2), workHoursTotal = r.GetDecimal(3) });
        }

        public PickingData GetPickingData(Period period, string locationCode)
        {
            return Work("picking", period, locationCode, null,
                r => new PickingData { pickedQty = r.GetInt32(0), pickedQtyTotal = r.GetInt32(1), staffQtyUsedTotal = r.GetInt32(2), workHoursTotal = r.GetDecimal(3) });
        }

        public DispatchData GetDispatchData(Period period, string locationCode)
        {
            return Work("dispatch", period, locationCode, null,
                r => new DispatchData { consignmentsDispatchedQty = r.GetInt32(0), consignmentsDispatchedQtyTotal = r.GetInt32(1), staffQtyUsedTotal = r.GetInt32(2), workHoursTotal = r.GetDecimal(3) });
        }

        public IEnumerable<ReceivedUnitsInPeriod> GetReceivedUnitsStatistics(string interval)
        {
            // The string supplies both the aggregate and the FROM clause. There is no time filter,
            // so every row of the table is bucketed.
            return ByInterval("sum(qty)::int FROM receiving", interval, r => new ReceivedUnitsInPeriod { Period = r.GetDateTime(0), Units = r.GetInt32(1) });
        }

        public IEnumerable<DispatchedUnitsInPeriod> GetDispatchedUnitsStatistics(string interval)
        {
            return ByInterval("sum(qty)::int FROM dispatch", interval, r => new DispatchedUnitsInPeriod { Period = r.GetDateTime(0), Units = r.GetInt32(1) });
        }

        public IEnumerable<PickedUnitsInPeriod> GetPickedUnitsStatistics(string interval)
        {
            return ByInterval("sum(qty)::int FROM picking", interval, r => new PickedUnitsInPeriod { Period = r.GetDateTime(0), Units = r.GetInt32(1) });
        }

        public IEnumerable<PickingTimeInPeriod> GetPickingTimeStatistics(string interval)
        {
            return ByInterval("sum(work_hours) FROM picking", interval, r => new PickingTimeInPeriod { Period = r.GetDateTime(0), WorkHours = r.GetDecimal(1) });
        }

        public RevenueNow GetRevenueNow(Period period, bool isFull)
        {
            var result = Revenue(period);
            // Without isFull only the hour and minute figures are zeroed; the period total, counts
            // and average stay.
            if (!isFull)
                result.PerHour = result.PerMinute = 0;
            return result;
        }

        public RevenueNow GetBasicRevenueNow(Period period)
        {
            var result = Revenue(period);
            // Copies only the three revenue figures, so the counts and AvgOrder stay 0.
            return new RevenueNow { PerDay = result.PerDay, PerHour = result.PerHour, PerMinute = result.PerMinute };
        }

        public IEnumerable<CountrySummary> GetCountriesStatistics(Period period)
        {
            // Sorted by revenue descending, with ties by country name; count(*) counts invoices,
            // which are reported as orders.
            return Query("SELECT country, sum(revenue), count(*), sum(items)::bigint FROM invoices " +
                         "WHERE invoice_time >= $1 AND invoice_time < $2 GROUP BY 1 ORDER BY 2 DESC, 1",
                r => new CountrySummary { Country = r.GetString(0), Revenue = r.GetDecimal(1), OrdersCount = r.GetInt64(2), ItemsCount = r.GetInt64(3) },
                period.StrictFrom, period.StrictTo);
        }

        public IEnumerable<SaleSummary> GetSalesStatistics(Period period)
        {
            return Query("SELECT sale, sum(revenue), count(*), sum(items)::bigint FROM invoices " +
                         "WHERE invoice_time >= $1 AND invoice_time < $2 GROUP BY 1 ORDER BY 2 DESC, 1",
                r => new SaleSummary { Sale = r.GetString(0), Revenue = r.GetDecimal(1), OrdersCount = r.GetInt64(2), ItemsCount = r.GetInt64(3) },
                period.StrictFrom, period.StrictTo);
        }

        public IEnumerable<DailyPart> GetRevenueSeries(bool accrual, string country, byte? origin)
        {
            decimal total = 0;
            // The query always covers today by the server clock. A null country or origin drops
            // that condition, and the ::text and ::smallint casts let PostgreSQL type the null.
            // With accrual, each hour carries the running total, so hourly sums of 100, 50 and 25
            // become 100, 150 and 175; total is safe to capture because Query reads the rows in
            // order during this call.
            return Query("SELECT extract(hour FROM invoice_time)::int, sum(revenue) FROM invoices " +
                         "WHERE invoice_time >= $1 AND invoice_time < $2 AND ($3::text IS NULL OR country = $3) AND ($4::smallint IS NULL OR origin = $4) " +
                         "GROUP BY 1 ORDER BY 1",
                r => new DailyPart { Hour = r.GetInt32(0), Revenue = accrual ? total += r.GetDecimal(1) : r.GetDecimal(1) },
                DateTime.Today, DateTime.Today.AddDays(1), country, (short?)origin);
        }

        public Dictionary<int, SpeedoSectors> GetRevenueSectors(DateTime since)
        {
            // The inner query sums revenue per clock hour since the given time. The outer query
            // takes, for each hour of the day, the min, the two-place mean and the max across
            // days, so 10:00 sums of 300, 500 and 400 give 300, 400.00 and 500. Hours without
            // invoices are absent and never pull the min to 0.
            return Query("SELECT extract(hour FROM slot)::int, min(revenue), round(avg(revenue), 2), max(revenue) FROM " +
                         "(SELECT date_trunc('hour', invoice_time) AS slot, sum(revenue) AS revenue FROM invoices WHERE invoice_time >= $1 GROUP BY 1) hours " +
                         "GROUP BY 1 ORDER BY 1",
                r => new { Hour = r.GetInt32(0), Sectors = new SpeedoSectors { Min = r.GetDecimal(1), Avg = r.GetDecimal(2), Max = r.GetDecimal(3) } }, since)
                .ToDictionary(s => s.Hour, s => s.Sectors);
        }

        public IEnumerable<RevenueData> GetHourRevenue(Period period)
        {
            return Query("SELECT date_trunc('hour', invoice_time), sum(revenue) FROM invoices " +
                         "WHERE invoice_time >= $1 AND invoice_time < $2 GROUP BY 1 ORDER BY 1",
                r =>
                {
                    var hour = r.GetDateTime(0).ToIntDateTime();
                    return new RevenueData { Date = hour.Date, Time = hour.Time, Revenue = r.GetDecimal(1) };
                }, period.StrictFrom, period.StrictTo);
        }

        public IEnumerable<RegistrationData> GetHourRegistrations(Period period)
        {
            return Query("SELECT date_trunc('hour', registration_time), count(*) FROM registrations " +
                         "WHERE registration_time >= $1 AND registration_time < $2 GROUP BY 1 ORDER BY 1",
                r =>
                {
                    var hour = r.GetDateTime(0).ToIntDateTime();
                    return new RegistrationData { Date = hour.Date, Time = hour.Time, Users = r.GetInt64(1) };
                }, period.StrictFrom, period.StrictTo);
        }

        /// <summary>
        /// Revenue, invoices and items of the period, and the revenue of the hour and the minute before
        /// the period's end (or now, when the period ends later).
        /// </summary>
        private RevenueNow Revenue(Period period)
        {
            // end is capped at now, so for a period still running the last hour counts invoices
            // from an hour before now; at 14:30 that means from 13:30 onward.
            var end = period.StrictTo < DateTime.Now ? period.StrictTo : DateTime.Now;
            // FILTER restricts the last two sums to the final hour and minute within the same
            // scan, and coalesce gives 0 for an empty period.
            var result = Query("SELECT coalesce(sum(revenue), 0), count(*), coalesce(sum(items), 0)::bigint, " +
                               "coalesce(sum(revenue) FILTER (WHERE invoice_time >= $3), 0), coalesce(sum(revenue) FILTER (WHERE invoice_time >= $4), 0) " +
                               "FROM invoices WHERE invoice_time >= $1 AND invoice_time < $2",
                r => new RevenueNow { PerDay = r.GetDecimal(0), OrdersCount = r.GetInt64(1), ItemsCount = r.GetInt64(2), PerHour = r.GetDecimal(3), PerMinute = r.GetDecimal(4) },
                period.StrictFrom, period.StrictTo, end.AddHours(-1), end.AddMinutes(-1)).Single();
            // The average invoice value, rounded to two places, with 0 when there are no invoices
            // to avoid dividing by zero; 1000 over 3 invoices gives 333.33.
            result.AvgOrder = result.OrdersCount != 0 ? Math.Round(result.PerDay / result.OrdersCount, 2) : 0;
            return result;
        }

        /// <summary>
        /// Quantity on the period's last day, then over the period: quantity, staff and work hours.
        /// </summary>
        private T Work<T>(string table, Period period, string locationCode, string receivingType, Func<NpgsqlDataReader, T> read)
        {
            // Subtracting one tick before taking Date gives the last day inside the half-open
            // period, so an end at midnight of day 8 gives day 7.
            var lastDay = period.StrictTo.AddTicks(-1).Date;
            var values = new List<object> { period.StrictFrom, period.StrictTo, lastDay, locationCode };
            // $5 is bound only when a receiving type is given, which matches the SQL, since the
            // receiving_type condition is added only in the same case.
            if (receivingType != null)
                values.Add(receivingType);
            // A null locationCode means all locations. The table name is concatenated into the SQL
            // from the fixed names the three callers pass.
            return Query("SELECT coalesce(sum(qty) FILTER (WHERE work_time >= $3), 0)::int, coalesce(sum(qty), 0)::int, " +
                         "coalesce(sum(staff), 0)::int, coalesce(sum(work_hours), 0) FROM " + table +
                         " WHERE work_time >= $1 AND work_time < $2 AND ($4::text IS NULL OR location_code = $4)" +
                         (receivingType != null ? " AND receiving_type = $5" : ""),
                read, values.ToArray()).Single();
        }

        /// <summary>The given sum (e.g. "sum(qty)::int FROM receiving") by date_trunc of the interval.</summary>
        private IEnumerable<T> ByInterval<T>(string sumFromTable, string interval, Func<NpgsqlDataReader, T> read)
        {
            return Query("SELECT date_trunc($1, work_time), " + sumFromTable + " GROUP BY 1 ORDER BY 1", read, interval);
        }

        private List<T> Query<T>(string sql, Func<NpgsqlDataReader, T> read, params object[] values)
        {
            var result = new List<T>();
            using (var connection = new NpgsqlConnection(_connectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                // Parameters are added in order without names, so they bind to $1, $2 and onward,
                // and a null value is sent as DBNull.
                foreach (var value in values)
                    command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
                connection.Open();
                // All rows are read into the list before the connection is disposed, so the read
                // delegate works on a live reader and callers get a complete result.
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        result.Add(read(reader));
            }
            return result;
        }
    }
}
