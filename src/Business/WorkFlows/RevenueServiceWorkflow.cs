/*
 * Builds per-country and per-product revenue and margin summaries for a period by querying a
 * remote measures service and mapping each returned data point onto an entity. A lazily created
 * singleton also sets the shared static service client the first time Instance is read. Instance
 * therefore has to be used before either public method: the class keeps the implicit public
 * constructor, and an object made with new before that would find the client null. Both public
 * methods convert the period to universal time, choose month or day granularity, call GetSeries,
 * flatten the nested point lists and hand them to a private mapper. Any exception yields an empty
 * result.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using DraririxKernel.Date;
using DraririxKernel.Dataspace;
using DraririxKernel.Extensions;
using DraririxSale.MeasuresService.Contracts;
using DraririxSale.MeasuresService.WebService.Client;
using Now.Entities;

namespace Now.Business.WorkFlows
{
    public class RevenueServiceWorkflow
    {
        /// <summary>
        /// Lazy with its default thread-safety mode runs GetInstance at most once, even when the
        /// first accesses are concurrent.
        /// </summary>
        private static readonly Lazy<RevenueServiceWorkflow> _instance = new Lazy<RevenueServiceWorkflow>(GetInstance);

        private static MeasuresServiceClient _measuresClient;

        private static RevenueServiceWorkflow GetInstance()
        {
            _measuresClient = new MeasuresServiceClient(ConfigurationManager.AppSettings.Get("MeasureServiceEndpoint"));
            return new RevenueServiceWorkflow();
        }

        public static RevenueServiceWorkflow Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// Get Countries Overall
        /// </summary>
        /// <param name="period">The temporary period</param>
        /// <returns>Countries Overall</returns>
        public IEnumerable<CountryOverall> GetCountriesOverall(Period period)
        {
            List<CountryOverall> countriesOverall = new List<CountryOverall>();
            // Only ThisMonth is queried at month granularity; every other period type, LastMonth
            // included, is queried by day.
            MeasurePeriod measuresPeriod = period.PeriodType == PeriodTypes.ThisMonth ? MeasurePeriod.Month : MeasurePeriod.Day;
            Period universalPeriod = period.ToUniversalTime(TimeZoneHelper.Default);

            Coordinate[] coordinates = new Coordinate[0];
            // Two dimension sets are requested, one with COM and one empty; the mapper labels any
            // point whose COM value is null as Total.
            string[][] requiredDimensions = new[] { new[] { "COM" }, new string[0] };
            string[] measures = new[]
                                    {
                                        "Revenue", "Cogs", "MarginPercentage", "ItemsRevenue", "ItemsCogs",
                                        "ItemsMarginPercentage", "DeliveryRevenue", "DeliveryCogs",
                                        "DeliveryMarginPercentage", "Invoices", "TotalProductsQty"
                                    };

            try
            {
                List<List<DataPoint>> points = _measuresClient.GetSeries(
                    measuresPeriod,
                    universalPeriod.StrictFrom,
                    universalPeriod.StrictTo, 
                    measures, 
                    requiredDimensions,
                    coordinates);

                // IsAny guards against an empty reply; the nested lists are then flattened, so the
                // points from every dimension set are mapped together.
                if (points.IsAny())
                {
                    IEnumerable<DataPoint> datas = points.SelectMany(p => p);
                    countriesOverall = GetReleaseCountriesOverall(datas);
                }
                // Sorts by ItemsRevenueNoTax descending but gives the Total row a key of -1, which
                // places it after every country whose items revenue is above -1. For example, 500,
                // Total and 1200 sort to 1200, 500, Total.
                countriesOverall = countriesOverall.OrderByDescending(r => r.CountryID == "Total" ? -1 : r.ItemsRevenueNoTax).ToList();
            }
            catch { }
            return countriesOverall;
        }

        /// <summary>
        /// Get Sales Overall
        /// </summary>
        /// <param name="period">The temporary period</param>
        /// <returns>Sales Overall</returns>
        public IEnumerable<SaleOverall> GetSalesOverall(Period period)
        {
            List<SaleOverall> salesOverall = new List<SaleOverall>();
            // Uses the same granularity rule as GetCountriesOverall.
            MeasurePeriod measurePeriod = period.PeriodType == PeriodTypes.ThisMonth ? MeasurePeriod.Month : MeasurePeriod.Day;
            Period universalPeriod = period.ToUniversalTime(TimeZoneHelper.Default);
            Coordinate[] coordinates = new Coordinate[0];
            string[] measures = new[] { "ItemsRevenue", "ItemsCogs", "ItemsMarginPercentage", "DeliveryCogs", "MarginPercentage", "Revenue", "Cogs" };
            string[][] requiredDimensions = new[] { new[] { "PID", "LAST(PNAME)" } };

            try
            {
                List<List<DataPoint>> points = _measuresClient.GetSeries(
                    measurePeriod,
                    universalPeriod.StrictFrom,
                    universalPeriod.StrictTo,
                    measures,
                    requiredDimensions,
                    coordinates
                    );
                if (points.IsAny())
                {
                    IEnumerable<DataPoint> datas = points.SelectMany(p => p);
                    // salesOverall is replaced only after ToList completes, so a mapping exception
                    // leaves it empty rather than partly filled.
                    salesOverall = GetReleaseSalesOverall(datas).ToList();
                }
            }
            catch { }
            // The ordering is deferred and applied when the caller enumerates, with the highest
            // items revenue first.
            return salesOverall.OrderByDescending(r => r.ItemsRevenueNoTax);
        }

        /// <summary>
        /// Release Countries Overall
        /// </summary>
        /// <param name="points">The data points</param>
        /// <returns>Countries Overall</returns>
        private static List<CountryOverall> GetReleaseCountriesOverall(IEnumerable<DataPoint> points)
        {
            List<CountryOverall> released = new List<CountryOverall>();
            // revenueValue is the margin amount, Revenue minus Cogs: a point with Revenue 1000 and
            // Cogs 650 gives RevenueGMValue 350. items is the first attribute whose dimension name
            // contains TOTALPRODUCTSQTY, compared without regard to case.
            released.AddRange(
                from point in points
                let revenue = Convert.ToDecimal(point["Revenue"])
                let revenueValue = revenue - Convert.ToDecimal(point["Cogs"])
                let items = point.FirstOrDefault(p => p.Dimension.IndexOf("TOTALPRODUCTSQTY", StringComparison.OrdinalIgnoreCase) >= 0)
                select new CountryOverall
                    {
                        // Margin percentages are rounded to two places with decimal.Round's
                        // default banker's rounding, so 12.345 becomes 12.34 and 12.355 becomes
                        // 12.36.
                        CountryID = Convert.ToString(point["COM"] ?? "Total"),
                        TotalRevenueNoTax = revenue,
                        RevenueGM = decimal.Round(Convert.ToDecimal(point["MarginPercentage"]), 2),
                        RevenueGMValue = revenueValue,
                        ItemsRevenueNoTax = Convert.ToDecimal(point["ItemsRevenue"]),
                        ItemsCost = Convert.ToDecimal(point["ItemsCogs"]),
                        ItemsGM = Decimal.Round(Convert.ToDecimal(point["ItemsMarginPercentage"]), 2),
                        DeliveryChargeNoTax = Convert.ToDecimal(point["DeliveryRevenue"]),
                        DeliveryCost = Convert.ToDecimal(point["DeliveryCogs"]),
                        DeliveryGM = Decimal.Round(Convert.ToDecimal(point["DeliveryMarginPercentage"]), 2),
                        Items = Convert.ToUInt32(items.Value),
                        Payments = Convert.ToUInt32(point["Invoices"])
                    });
            return released;
        }

        /// <summary>
        /// Release Sales Overall
        /// </summary>
        /// <param name="points">The data points</param>
        /// <returns>Sales Overall</returns>
        private static List<SaleOverall> GetReleaseSalesOverall(IEnumerable<DataPoint> points)
        {
            List<SaleOverall> released = new List<SaleOverall>();
            // A null PID maps to Guid.Empty. A non-null value that is not a GUID makes Guid.Parse
            // throw, and the caller's catch turns that into an empty result.
            released.AddRange(points.Select(point => new SaleOverall
                {
                    SaleID = point["PID"] == null ? Guid.Empty : Guid.Parse(point["PID"].ToString()),
                    SaleName = Convert.ToString(point["Last(Pname)"]),
                    ItemsRevenueNoTax = Convert.ToDecimal(point["ItemsRevenue"]),
                    ItemsCost = Convert.ToDecimal(point["ItemsCogs"]),
                    ItemsGM = Decimal.Round(Convert.ToDecimal(point["ItemsMarginPercentage"]), 2),
                    DeliveryCost = Convert.ToDecimal(point["DeliveryCogs"]),
                    RevenueGM = Decimal.Round(Convert.ToDecimal(point["MarginPercentage"]), 2),
                    RevenueGMValue = Convert.ToDecimal(point["Revenue"]) - Convert.ToDecimal(point["Cogs"])
                }));
            return released;
        }
    }
}
