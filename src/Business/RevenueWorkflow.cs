/*
 * Serves revenue figures by forwarding each request to a measure-data repository and shielding
 * callers from its failures. The Instance property picks a database-backed or mock repository from
 * app settings and passes it to the private constructor, so every method on one object shares that
 * repository. Most methods wrap the repository call in a try/catch that discards the exception and
 * returns an empty result. The composite methods (GetRevenues, GetHistorical and the dictionary
 * form of GetRevenueSeries) fan out to those wrapped methods. GetSectors returns null on failure,
 * and the two hourly methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using DraririxKernel.Date;
using DraririxKernel.Repositories.Mock;
using Now.Entities;
using Now.Repositories;
using Now.Repositories.DB;
using Now.Repositories.Mock;
using DraririxKernel;

namespace Now.Business
{
    public class RevenueWorkflow
    {
        private readonly IMeasureDataRepository measureRepositoryDb;

        private RevenueWorkflow(IMeasureDataRepository measureRepositoryDb)
        {
            this.measureRepositoryDb = measureRepositoryDb;
        }

        /// <summary>
        /// Builds a new workflow on every read rather than caching one, so the settings check and
        /// repository construction are repeated on each access.
        /// </summary>
        public static RevenueWorkflow Instance
        {
            get
            {
                IMeasureDataRepository measureRepositoryDb;

                // When the setting selects the database, the repository gets the measure
                // connection string; otherwise the mock repository is used and no connection
                // string is read.
                if (RepositoriesMockAppSettings.UseDbRepository(DraririxConfig.AppSettings))
                    measureRepositoryDb = new DBMeasureDataRepository(NowWebConfig.MeasureDB(DraririxConfig.ConnectionStrings));
                else
                    measureRepositoryDb = new MockMeasureDataRepository();

                return new RevenueWorkflow(measureRepositoryDb);
            }
        }

        /// <summary>
        /// Get Revenue Now
        /// </summary>
        /// <param name="period">The period</param>
        /// <param name="isFull">Full</param>
        /// <returns>A Revenue Now</returns>
        public RevenueNow GetRevenueNow(Period period, bool isFull)
        {
            // Starts from an empty RevenueNow so that a repository exception, swallowed below,
            // still leaves the caller a non-null object with default values.
            RevenueNow revenueNow = new RevenueNow();
            try
            {
                revenueNow = measureRepositoryDb.GetRevenueNow(period, isFull);
            }
            catch { }
            return revenueNow;
        }


        /// <summary>
        /// Retrieved only Total and Now Values
        /// </summary>
        /// <param name="period">The period</param>
        /// <returns>A Revenue Now</returns>
        public RevenueNow GetBasicRevenueNow(Period period)
        {
            // Same fallback as GetRevenueNow: a repository failure yields an empty RevenueNow
            // instead of an exception.
            RevenueNow revenueNow = new RevenueNow();
            try
            {
                revenueNow = measureRepositoryDb.GetBasicRevenueNow(period);
            }
            catch { }
            return revenueNow;
        }

        /// <summary>
        /// Get Revenues
        /// </summary>
        /// <returns>Revenues</returns>
        public Dictionary<string, RevenueNow> GetRevenues()
        {
            // Makes seven repository calls, one per period, each keyed by its PeriodTypes name;
            // only Today asks for the full variant. A failing period does not stop the others, it
            // maps to an empty RevenueNow.
            return new Dictionary<string, RevenueNow>
                       {
                           {
                               PeriodTypes.Today.ToString(), GetRevenueNow(Period.Today, true)
                               }, {
                                   PeriodTypes.Yesterday.ToString(), GetRevenueNow(Period.Yesterday, false)
                                   }, {
                                       PeriodTypes.TTLM.ToString(), GetRevenueNow(Period.TTLM, false)
                                       }, {
                                           PeriodTypes.TTLY.ToString(), GetRevenueNow(Period.TTLY, false)
                                           }, {
                                               PeriodTypes.ThisMonth.ToString(), GetRevenueNow(Period.ThisMonth, false)
                                               }, {
                                                   PeriodTypes.LastMonth.ToString(), GetRevenueNow(Period.LastMonth, false)
                                                   }, {
                                                       PeriodTypes.LastYear.ToString(), GetRevenueNow(Period.LastYear, false)
                                                       }
                       };
        }

        /// <summary>
        /// Get Countries Statistics
        /// </summary>
        /// <param name="period">The period</param>
        /// <returns>Countries Statistics</returns>
        public IEnumerable<CountrySummary> GetCountriesStatistics(Period period)
        {
            List<CountrySummary> countriesSummaries = new List<CountrySummary>();
            try
            {
                // Copying into a list inside the try forces the repository sequence to be
                // enumerated here, so an exception raised while it is read is also caught instead
                // of reaching the caller.
                IEnumerable<CountrySummary> summaries = measureRepositoryDb.GetCountriesStatistics(period);
                countriesSummaries.AddRange(summaries);
            }
            catch { }
            return countriesSummaries;
        }

        /// <summary>
        /// Get Sales Statistics
        /// </summary>
        /// <param name="period">The period</param>
        /// <returns>Sales Statistics</returns>
        public IEnumerable<SaleSummary> GetSalesStatistics(Period period)
        {
            List<SaleSummary> salesSummaries = new List<SaleSummary>();
            try
            {
                IEnumerable<SaleSummary> summaries = measureRepositoryDb.GetSalesStatistics(period);
                salesSummaries.AddRange(summaries);
            }
            catch { }
            return salesSummaries;
        }

        /// <summary>
        /// Get Revenue Series
        /// </summary>
        /// <param name="accrual">Accrual</param>
        /// <param name="country">Country Identity</param>
        /// <param name="origin">The Origin</param>
        /// <returns>Revenue Series</returns>
        public IEnumerable<DailyPart> GetRevenueSeries(bool accrual, string country, byte? origin)
        {
            IEnumerable<DailyPart> revenueSeries = new List<DailyPart>();
            try
            {
                // Unlike the two statistics methods, the repository sequence is returned as is, so
                // if it is produced lazily, errors during later enumeration reach the caller.
                revenueSeries = measureRepositoryDb.GetRevenueSeries(accrual, country, origin);
            }
            catch { }
            return revenueSeries;
        }

        /// <summary>
        /// Get Historical
        /// </summary>
        /// <param name="period">The period</param>
        /// <returns>Historical</returns>
        public TotalRevenue GetHistorical(Period period)
        {
            // Assembles one snapshot for a single period from three independent calls; each part
            // falls back to its own empty value, so a partial failure still returns the other
            // parts filled.
            return new TotalRevenue
                       {
                           Now = GetRevenueNow(period, true),
                           Countries = GetCountriesStatistics(period),
                           Sales = GetSalesStatistics(period)
                       };
        }

        /// <summary>
        /// Get Revenue Series
        /// </summary>
        /// <returns>Revenue Series</returns>
        public Dictionary<string, IEnumerable<DailyPart>> GetRevenueSeries(string countryID)
        {
            // Key A holds the accrual series and key S the non-accrual one, both with no origin;
            // then one non-accrual series per origin is added. With MaxOrigin returning 2 the keys
            // are A, S, 0, 1, 2, costing five repository calls.
            Dictionary<string, IEnumerable<DailyPart>> series = new Dictionary<string, IEnumerable<DailyPart>>
                {
                    {"A", GetRevenueSeries(true, countryID, null)},
                    {"S", GetRevenueSeries(false, countryID, null)}
                };
            // The bound is inclusive and read again on each iteration. Because origin is a byte, a
            // limit of 255 or more wraps origin back to 0, and the repeated key makes Add throw.
            for (byte origin = 0; origin <= NowWebConfig.MaxOrigin(DraririxConfig.AppSettings); origin++)
            {
                // Invariant culture keeps the keys as plain digits whatever the thread culture is.
                series.Add(origin.ToString(CultureInfo.InvariantCulture), GetRevenueSeries(false, countryID, origin));
            }
            return series;
        }

        /// <summary>
        /// Get Sectors
        /// </summary>
        /// <returns>A dictionary with the Sectors</returns>
        public Dictionary<int, SpeedoSectors> GetSectors()
        {
            try
            {
                // Passes a start point three months back in local time; AddMonths clamps the day
                // to the length of the target month when needed.
                return measureRepositoryDb.GetRevenueSectors(DateTime.Now.AddMonths(-3));
            }
            catch
            {
                // Callers must handle null here, unlike the other wrapped methods, which return
                // empty objects.
                return null;
            }
        }

        /// <summary>
        /// Get revenue information per hour for the period
        /// </summary>
        /// <returns>A collection of RevenueData, RevenueData Elements per Hour</returns>
        public IEnumerable<RevenueData> GetHourRevenue(Period period)
        {
            // There is no try/catch here or in GetHourRegistrations, so repository exceptions
            // propagate.
            return measureRepositoryDb.GetHourRevenue(period);
        }

        /// <summary>
        /// Get registration information per hour for the period
        /// </summary>
        /// <returns>A Collection of RegistrationData, RegistrationData Elements per hour</returns>
        public IEnumerable<RegistrationData> GetHourRegistrations(Period period)
        {
            return measureRepositoryDb.GetHourRegistrations(period);
        }
    }
}
