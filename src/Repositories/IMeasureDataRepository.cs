using System;
using System.Collections.Generic;
using DraririxKernel.Date;
using Now.Entities;
using Now.Repositories.AccessEntities;

namespace Now.Repositories
{
    /// <summary>
    /// The figures of the measure database. Interval strings are hour, day, week or month.
    /// </summary>
    public interface IMeasureDataRepository
    {
        IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime date);
        IEnumerable<DispatchedOrdersForPeriod> GetDispatchedOrdersStats(DateTime from, DateTime to);
        IEnumerable<ConsolidationLocationSummary> GetConsolidationLocationStatistics(DateTime from, DateTime to);
        TotalDeliveryCosts GetTotalDeliveryCosts();
        IEnumerable<DispatchedOrdersInPeriod> GetDispatchedOrdersByDate(string interval);

        /// <summary>A null type counts every receiving type.</summary>
        ReceivingData GetReceivingData(Period period, string type, string locationCode);
        PickingData GetPickingData(Period period, string locationCode);
        DispatchData GetDispatchData(Period period, string locationCode);
        IEnumerable<ReceivedUnitsInPeriod> GetReceivedUnitsStatistics(string interval);
        IEnumerable<DispatchedUnitsInPeriod> GetDispatchedUnitsStatistics(string interval);
        IEnumerable<PickedUnitsInPeriod> GetPickedUnitsStatistics(string interval);
        IEnumerable<PickingTimeInPeriod> GetPickingTimeStatistics(string interval);

        /// <summary>Revenue, orders, items and average order; with isFull also the last hour and minute.</summary>
        RevenueNow GetRevenueNow(Period period, bool isFull);
        /// <summary>Revenue of the period and of its last hour and minute only.</summary>
        RevenueNow GetBasicRevenueNow(Period period);
        IEnumerable<CountrySummary> GetCountriesStatistics(Period period);
        IEnumerable<SaleSummary> GetSalesStatistics(Period period);
        /// <summary>Today's revenue by hour, running total when accrual; null country or origin counts all.</summary>
        IEnumerable<DailyPart> GetRevenueSeries(bool accrual, string country, byte? origin);
        /// <summary>Hourly revenue since the given time, keyed by hour of the day.</summary>
        Dictionary<int, SpeedoSectors> GetRevenueSectors(DateTime since);
        IEnumerable<RevenueData> GetHourRevenue(Period period);
        IEnumerable<RegistrationData> GetHourRegistrations(Period period);
    }
}
