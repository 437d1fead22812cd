/*
 * Supplies the revenue figures for the "now" dashboards through one process-wide instance.
 * GetNowSitesSummaries turns the per-country rows for a period into a country list plus totals
 * taken from the "Total" row. GetCachedNowSitesSummaries keeps one result per period type in a
 * concurrent dictionary and rebuilds it when the time rule for that period says it is stale;
 * GetNowModel and GetNowHistorySitesSummaries gather several cached periods into dictionaries
 * keyed by period name. The remaining methods pass calls through to the revenue workflows or
 * report the caller's IP, headers and server variables.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using DraririxSale.MeasuresService.WebService.Client;
using Now.Entities;

#endregion

namespace Now.Business.WorkFlows
{
    public class DashboardsWorkflow
    {
        #region Fields

        private static readonly Lazy<DashboardsWorkflow> _instance = new Lazy<DashboardsWorkflow>(GetInstance);
        /// <summary>
        /// Resolved once when the type is initialized, from the time zone id in the app settings;
        /// the periods built in GetNowSitesSummaries and GetNowSalesSummaries use it.
        /// </summary>
        private static readonly TimeZoneInfo _timeZone = TimeZoneInfo.FindSystemTimeZoneById(NowWebConfig.TimeZone(DraririxKernel.DraririxConfig.AppSettings));

        // ReSharper disable ArrangeStaticMemberQualifier
        private readonly ConcurrentDictionary<PeriodTypes, CachedNowSitesData> _cache =
            new ConcurrentDictionary<PeriodTypes, CachedNowSitesData>();

        // ReSharper restore ArrangeStaticMemberQualifier
        
        #endregion

        #region Public Methods

        public Entities.NowOverall GetNowSitesSummaries(PeriodTypes periodType, bool includeCountries = true)
        {
            var period = Period.GetPeriod(periodType, _timeZone);
            var countries = RevenueServiceWorkflow.Instance.GetCountriesOverall(period) as List<CountryOverall>;

            if (countries.IsAny())
            {
                // The row whose CountryID equals "Total", in any letter case, holds the totals; it
                // is removed from the list so Countries carries only the per-country rows.
                var totalCountryData = countries.FirstOrDefault(c => c.CountryID.IsIgnoreCaseEqual("Total"));
                var perDay = new decimal(0);
                var avgOrder = new decimal(0);
                long ordersCount = 0;
                long itemsCount = 0;
                // Without a Total row the statistics stay at zero while the country rows are still
                // returned.
                if (totalCountryData != null)
                {
                    countries.Remove(totalCountryData);
                    perDay = totalCountryData.TotalRevenueNoTax;
                    ordersCount = totalCountryData.Payments;
                    itemsCount = totalCountryData.Items;
                    // Average order is revenue without tax per payment, rounded to two places:
                    // 1000 over 3 orders gives 333.33; zero orders gives 0 instead of dividing by
                    // zero.
                    avgOrder = ordersCount != 0 ? Math.Round(perDay / ordersCount, 2) : new decimal(0);
                }

                return new Entities.NowOverall {
                    Countries = includeCountries ? countries : null,
                    Statistics = new RevenueNow {
                        AvgOrder = avgOrder,
                        ItemsCount = itemsCount,
                        OrdersCount = ordersCount,
                        PerDay = perDay
                    }
                };
            }

            // With no country rows, Countries is left unset and every statistic keeps its default.
            return new Entities.NowOverall {Statistics = new RevenueNow()};
        }

        public Dictionary<string, NowOverall> GetNowModel()
        {
            // Day keeps its country list while BiWeek and Week are requested without one; the keys
            // are the enum names, such as "Day".
            return new Dictionary<string, NowOverall>
                {
                    { PeriodTypes.Day.ToString(), GetCachedNowSitesSummaries(PeriodTypes.Day) },
                    { PeriodTypes.BiWeek.ToString(), GetCachedNowSitesSummaries(PeriodTypes.BiWeek, false) },
                    { PeriodTypes.Week.ToString(), GetCachedNowSitesSummaries(PeriodTypes.Week, false) }
                };
        }

        public NowOverall GetCachedNowSitesSummaries(PeriodTypes periodType, bool includeCountries = true)
        {
            var now = DateTime.Now;
            // The cache is keyed by period type only, so the stored Data keeps whichever
            // includeCountries the first caller passed until the entry is rebuilt. The candidate
            // entry, with its GetNowSitesSummaries call, is built before GetOrAdd runs, on every
            // call.
            var cachedValue = _cache.GetOrAdd(periodType, new CachedNowSitesData {
                CachedDate = now,
                Data = GetNowSitesSummaries(periodType, includeCountries)
            });

            var forceUpdate = false;
            // An entry is fresh while the clock stays in the minute it was cached in, for Day; a
            // 09:05 entry is stale at 10:05. Week does the same with hours and Month with months.
            var age = now - cachedValue.CachedDate;
            switch (periodType)
            {
                case PeriodTypes.Day:
                    // The age check catches a read in the same minute of a later hour, where the
                    // minute test alone would pass: cached 09:05:10 and read 09:05:50 is fresh (40
                    // s old), but read at 09:06:01 it is stale.
                    forceUpdate = now.Minute != cachedValue.CachedDate.Minute || age >= TimeSpan.FromMinutes(1);
                    break;
                case PeriodTypes.Week:
                    forceUpdate = now.Hour != cachedValue.CachedDate.Hour || age >= TimeSpan.FromHours(1);
                    break;
                case PeriodTypes.BiWeek:
                    forceUpdate = now.Hour != cachedValue.CachedDate.Hour || age >= TimeSpan.FromHours(1);
                    break;
                case PeriodTypes.Month:
                    // Month compares calendar month and year, so an entry cached on the last day
                    // of a month is rebuilt the next day though it is only hours old.
                    forceUpdate = now.Month != cachedValue.CachedDate.Month || now.Year != cachedValue.CachedDate.Year;
                    break;
                case PeriodTypes.All:
                    // All is rebuilt only when the calendar year changes.
                    forceUpdate = now.Year != cachedValue.CachedDate.Year;
                    break;
                case PeriodTypes.Custom:
                    forceUpdate = now.Hour != cachedValue.CachedDate.Hour || age >= TimeSpan.FromHours(1);
                    break;
                case PeriodTypes.Range:
                    forceUpdate = now.Hour != cachedValue.CachedDate.Hour || age >= TimeSpan.FromHours(1);
                    break;
                case PeriodTypes.Hour:
                    forceUpdate = now.Minute != cachedValue.CachedDate.Minute || age >= TimeSpan.FromMinutes(1);
                    break;
                default:
                    // An unlisted period type throws here, after GetOrAdd has already stored an
                    // entry for it.
                    throw new ArgumentOutOfRangeException("periodType");
            }

            if (forceUpdate)
            {
                var newValue = new CachedNowSitesData { CachedDate = now, Data = GetNowSitesSummaries(periodType, includeCountries) };
                // TryUpdate replaces the entry only if it is still the one read above; when
                // another thread has already swapped it, that thread's entry stays cached, but
                // this caller still returns its own fresh data.
                _cache.TryUpdate(periodType, newValue, cachedValue);
                return newValue.Data;
            }

            return cachedValue.Data;
        }

        public Dictionary<string, NowOverall> GetNowHistorySitesSummaries()
        {
            return new Dictionary<string, NowOverall>
                {
                    { PeriodTypes.BiWeek.ToString(), GetCachedNowSitesSummaries(PeriodTypes.BiWeek, false) },
                    { PeriodTypes.Week.ToString(), GetCachedNowSitesSummaries(PeriodTypes.Week, false) }
                };
        }

        #endregion

        private static DashboardsWorkflow GetInstance()
        {
            return new DashboardsWorkflow();
        }

        public static DashboardsWorkflow Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        public object GetNowSalesSummaries(PeriodTypes periodType)
        {
            var period = Period.GetPeriod(periodType, _timeZone);
            return RevenueServiceWorkflow.Instance.GetSalesOverall(period);
        }
        
        public object GetNowMomentRevenue(PeriodTypes periodType)
        {
            // This overload of Period.GetPeriod is passed false instead of the class's time zone.
            var period = Period.GetPeriod(periodType, false);
            var data = RevenueWorkflow.Instance.GetBasicRevenueNow(period);

            // Only the per-hour and per-minute figures are passed on, as an anonymous object.
            return new { PerHour = data.PerHour, PerMinute = data.PerMinute };
        }

        public Dictionary<int, SpeedoSectors> GetSectors()
        {
            return RevenueWorkflow.Instance.GetSectors();
        }

        /// <summary>
        /// Pairs a summary with the local time it was built, which the staleness rules compare
        /// against.
        /// </summary>
        private class CachedNowSitesData
            {
            public DateTime CachedDate { get; set; }
            public NowOverall Data { get; set; }
        }

        #region Checks
        public string GetUserIPAddress()
        {
            var context = HttpContext.Current;
            // Without a current request there is no address to read, so an empty string is
            // returned.
            if (context == null) return string.Empty;
            return context.Request.GetClientIP();
        }

        /// <summary>
        /// Maps each request header name to its value and returns the map as JSON; GetServerValues
        /// does the same for the server variables.
        /// </summary>
        public string GetHeaderValues()
        {
            var headers = HttpContext.Current.Request.Headers.AllKeys;
            var headerValues = headers.ToDictionary(t => t, t => HttpContext.Current.Request.Headers[t]);
            return headerValues.SerializeToJson();
        }

        public string GetServerValues()
        {
            var headers = HttpContext.Current.Request.ServerVariables.AllKeys;
            var headerValues = headers.ToDictionary(t => t, t => HttpContext.Current.Request.ServerVariables[t]);
            return headerValues.SerializeToJson();
        }
        #endregion
    }
}
