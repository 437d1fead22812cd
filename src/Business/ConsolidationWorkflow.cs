/*
 * Serves dispatched-order, location and delivery-cost statistics by forwarding each request to a
 * measure-data repository, which is either database-backed or a mock and is picked when an
 * instance is built. Every query method returns an empty list or a new default object when the
 * repository call throws, so callers never see the exception.
 */
using DraririxKernel;
using DraririxKernel.Date;
using DraririxKernel.Repositories.Mock;
using Now.Entities;
using Now.Repositories;
using Now.Repositories.DB;
using Now.Repositories.Mock;
using System;
using System.Collections.Generic;

namespace Now.Business
{
    public class ConsolidationWorkflow
    {
        /// <summary>
        /// Repository to access the measure points
        /// </summary>
        private readonly IMeasureDataRepository _measureDataRepository;

        /// <summary>
        /// Default constructor of the workflow
        /// </summary>
        private ConsolidationWorkflow(IMeasureDataRepository measureDataRepository)
        {
            _measureDataRepository = measureDataRepository;
        }

        /// <summary>
        /// Get an instance of the consolidation workflow
        /// </summary>
        public static ConsolidationWorkflow Instance
        {
            // Each read builds a new workflow and a new repository, so no instance is shared
            // between callers; the app setting decides whether the database or the mock repository
            // is used.
            get
            {
                IMeasureDataRepository dataRepository;
                if (RepositoriesMockAppSettings.UseDbRepository(DraririxConfig.AppSettings))
                    dataRepository = new DBMeasureDataRepository(NowWebConfig.MeasureDB(DraririxConfig.ConnectionStrings));
                else
                    dataRepository = new MockMeasureDataRepository();

                return new ConsolidationWorkflow(dataRepository);
            }
        }

        public IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats()
        {
            IEnumerable<DispatchedOrdersForPeriod> result = new List<DispatchedOrdersForPeriod>();
            try {
                // Only the current local time is passed, so the period boundaries come from the
                // repository.
                result = _measureDataRepository.GetDispatchedOrdersStats(DateTime.Now);
            }
            catch { }
            return result;
        }

        public IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime from, DateTime to)
        {
            IEnumerable<DispatchedOrdersForPeriod> result = new List<DispatchedOrdersForPeriod>();
            try
            {
                result = _measureDataRepository.GetDispatchedOrdersStats(from, to);
            }
            catch { }
            return result;
        }

        public IEnumerable<ConsolidationLocationSummary> GetDeliveryCostCountriesStatistics()
        {
            IEnumerable<ConsolidationLocationSummary> result = new List<ConsolidationLocationSummary>();
            try
            {
                // Covers the current day so far: DateTime.Today is local midnight, so a call at
                // 14:30 asks for 00:00 to 14:30 of the same date.
                result = _measureDataRepository.GetConsolidationLocationStatistics(DateTime.Today, DateTime.Now);
            }
            catch { }
            return result;
        }

        public TotalDeliveryCosts GetTotalDeliveryCosts()
        {
            // This new default object is what callers receive when the repository throws.
            TotalDeliveryCosts result = new TotalDeliveryCosts();
            try
            {
                result = _measureDataRepository.GetTotalDeliveryCosts();
            }
            catch { }
            return result;
        }

        public IEnumerable<DispatchedOrdersInPeriod> GetDipatchedOrdersByDate(string interval)
        {
            IEnumerable<DispatchedOrdersInPeriod> result = new List<DispatchedOrdersInPeriod>();
            try
            {
                // The interval string is passed through unchecked, so only the repository judges
                // it, and any exception it raises leaves the empty list.
                result = _measureDataRepository.GetDispatchedOrdersByDate(interval);
            }
            catch { }
            return result;
        }
    }
}
