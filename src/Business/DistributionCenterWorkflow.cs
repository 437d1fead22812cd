/*
 * Builds warehouse productivity summaries for a period and an optional location: receiving,
 * picking and dispatch figures, or receiving split by source, plus per-interval unit and
 * picking-time statistics. Each summary queries the measure-data repository one section at a time.
 * It copies a section's figures only when the section came back non-null with positive work hours,
 * so a failing or empty section leaves those result properties at their defaults while the others
 * are still filled. A configuration switch replaces both summaries with generated random data
 * before any repository call. The statistics methods forward the interval string and fall back to
 * an empty list when the repository throws.
 */
using DraririxKernel;
using DraririxKernel.Date;
using DraririxKernel.Repositories.Mock;
using Now.Entities;
using Now.Repositories;
using Now.Repositories.AccessEntities;
using Now.Repositories.DB;
using Now.Repositories.Mock;
using Now.Web.Tests;
using System.Collections.Generic;

namespace Now.Business
{
    public class DistributionCenterWorkflow
    {
        /// <summary>
        /// Repository to access the measure points
        /// </summary>
        private readonly IMeasureDataRepository _measureDataRepository;        

        /// <summary>
        /// Default constructor of the workflow
        /// </summary>
        private DistributionCenterWorkflow(IMeasureDataRepository measureDataRepository)
        {
            _measureDataRepository = measureDataRepository;
        }

        /// <summary>
        /// Get an instance of the distribution center workflow
        /// </summary>
        public static DistributionCenterWorkflow Instance
        {
            // A new workflow and repository are created on every read, so no instance is shared;
            // the app setting picks the database or the mock repository.
            get
            {
                IMeasureDataRepository dataRepository;
                if (RepositoriesMockAppSettings.UseDbRepository(DraririxConfig.AppSettings))
                    dataRepository = new DBMeasureDataRepository(NowWebConfig.MeasureDB(DraririxConfig.ConnectionStrings));
                else
                    dataRepository = new MockMeasureDataRepository();

                return new DistributionCenterWorkflow(dataRepository);
            }
        }

        public DistributionCenterSummary GetDistributionCenterData(PeriodTypes period, string locationCode = null)
        {
            // When random numbers are switched on, the repository and the period are ignored and
            // only the location code is passed to the generator.
            if (NowWebConfig.UseRandomNumbers(DraririxConfig.AppSettings))
                return RandomDataHelper.GetDistributionCenterSummaryNow(locationCode);
                        
            // The period is worked out once and shared by the three queries, so receiving, picking
            // and dispatch cover the same range.
            var selectedPeriod = Period.GetPeriod(period, false);

            DistributionCenterSummary result = new DistributionCenterSummary();
                        
            ReceivingData dataReceiving = new ReceivingData();
            try {
                // A null second argument sends no source string, whereas the receiving summary
                // passes "Own Buy" or "Supplier" in this position.
                dataReceiving = _measureDataRepository.GetReceivingData(selectedPeriod, null, locationCode);
            }
            catch { }
            // The positive work-hours check guards the per-hour division below; with zero or
            // negative hours the receiving properties keep their defaults.
            if (dataReceiving != null && dataReceiving.workHoursTotal > 0)
            {
                // For PeriodTypes.Today the plain quantity is shown, and for every other period
                // the Total field is shown; ReceivedQtyTotal is set from the Total field in every
                // case, so outside Today both match.
                result.ReceivedQty = period == PeriodTypes.Today ? dataReceiving.receivedQty : dataReceiving.receivedQtyTotal;
                result.ReceivingStaffQtyUsed = dataReceiving.staffQtyUsedTotal;

                result.ReceivedQtyTotal = dataReceiving.receivedQtyTotal;
                // The quantity shown for the period over its work hours: 480 over 8 gives 60.
                result.ReceivingQtyPerHour = (period == PeriodTypes.Today ? dataReceiving.receivedQty : dataReceiving.receivedQtyTotal) / dataReceiving.workHoursTotal;
            }

            PickingData dataPicking = new PickingData();
            try { 
                dataPicking = _measureDataRepository.GetPickingData(selectedPeriod, locationCode); 
            }
            catch { }
                        
            // Picking fills no staff property, unlike receiving and dispatch; the same Today rule
            // chooses pickedQty or pickedQtyTotal for both the display and the rate.
            if (dataPicking != null && dataPicking.workHoursTotal > 0)
            {
                result.PickedQty = period == PeriodTypes.Today ? dataPicking.pickedQty : dataPicking.pickedQtyTotal;                
                
                result.PickedQtyTotal = dataPicking.pickedQtyTotal;
                result.PickedQtyPerHour = (period == PeriodTypes.Today ? dataPicking.pickedQty : dataPicking.pickedQtyTotal) / dataPicking.workHoursTotal;
            }

            DispatchData dataDispatch = new DispatchData();
            try {
                dataDispatch = _measureDataRepository.GetDispatchData(selectedPeriod, locationCode); 
            }
            catch { }
                        
            // Dispatch counts consignments; with a Total of 120 over 6 work hours for a non-Today
            // period, the per-hour figure is 120 divided by 6, that is 20.
            if (dataDispatch != null && dataDispatch.workHoursTotal > 0)
            {
                result.ConsignmentsDispatchedQty = period == PeriodTypes.Today ? dataDispatch.consignmentsDispatchedQty : dataDispatch.consignmentsDispatchedQtyTotal;
                result.DispatchStaffQtyUsed = dataDispatch.staffQtyUsedTotal;

                result.ConsignmentsDispatchedQtyTotal = dataDispatch.consignmentsDispatchedQtyTotal;
                result.ConsignmentsDispatchedQtyPerHour = (period == PeriodTypes.Today ? dataDispatch.consignmentsDispatchedQty : dataDispatch.consignmentsDispatchedQtyTotal) / dataDispatch.workHoursTotal;
            }

            // The result is returned even if every section was skipped, and then carries only
            // default values.
            return result;
        }

        public DistributionCenterReceivingSummary GetDistributionCenterReceivingData(PeriodTypes period, string locationCode = null)
        {
            // The random path takes no location code, so generated data does not vary with
            // locationCode.
            if (NowWebConfig.UseRandomNumbers(DraririxConfig.AppSettings))
                return RandomDataHelper.GetDistributionCenterReceivingSummaryNow();

            var selectedPeriod = Period.GetPeriod(period, false);

            DistributionCenterReceivingSummary result = new DistributionCenterReceivingSummary();

            ReceivingData dataReceiving = new ReceivingData();
            try {
                dataReceiving = _measureDataRepository.GetReceivingData(selectedPeriod, null, locationCode);
            }
            catch { }

            if (dataReceiving != null && dataReceiving.workHoursTotal > 0)
            {
                result.ReceivedQty = period == PeriodTypes.Today ? dataReceiving.receivedQty : dataReceiving.receivedQtyTotal;
                result.ReceivingStaffQtyUsed = dataReceiving.staffQtyUsedTotal;

                result.ReceivedQtyTotal = dataReceiving.receivedQtyTotal;
                result.ReceivingQtyPerHour = (period == PeriodTypes.Today ? dataReceiving.receivedQty : dataReceiving.receivedQtyTotal) / dataReceiving.workHoursTotal;
            }

            // This is the same query as the general receiving call but with the source string "Own
            // Buy"; its figures go to the Ob-named properties under the same Today and work-hours
            // rules.
            ReceivingData dataReceivingOBS = new ReceivingData();
            try {
                dataReceivingOBS = _measureDataRepository.GetReceivingData(selectedPeriod, "Own Buy", locationCode);
            }
            catch { }
            if (dataReceivingOBS != null && dataReceivingOBS.workHoursTotal > 0)
            {
                result.ReceivedObQty = period == PeriodTypes.Today ? dataReceivingOBS.receivedQty : dataReceivingOBS.receivedQtyTotal;
                result.ReceivingObStaffQtyUsed = dataReceivingOBS.staffQtyUsedTotal;

                result.ReceivedObQtyTotal = dataReceivingOBS.receivedQtyTotal;
                result.ReceivingObQtyPerHour = (period == PeriodTypes.Today ? dataReceivingOBS.receivedQty : dataReceivingOBS.receivedQtyTotal) / dataReceivingOBS.workHoursTotal;
            }

            // The third receiving query is filtered by "Supplier"; the three sections are
            // independent, so one failing does not stop the others from being filled.
            ReceivingData dataReceivingSupplier = new ReceivingData();
            try {
                dataReceivingSupplier = _measureDataRepository.GetReceivingData(selectedPeriod, "Supplier", locationCode);
            }
            catch { }
            if (dataReceivingSupplier != null && dataReceivingSupplier.workHoursTotal > 0)
            {
                result.ReceivedSupplierQty = period == PeriodTypes.Today ? dataReceivingSupplier.receivedQty : dataReceivingSupplier.receivedQtyTotal;
                result.ReceivingSupplierStaffQtyUsed = dataReceivingSupplier.staffQtyUsedTotal;

                result.ReceivedSupplierQtyTotal = dataReceivingSupplier.receivedQtyTotal;
                result.ReceivingSupplierQtyPerHour = (period == PeriodTypes.Today ? dataReceivingSupplier.receivedQty : dataReceivingSupplier.receivedQtyTotal) / dataReceivingSupplier.workHoursTotal;
            }

            return result;
        }        

        public IEnumerable<ReceivedUnitsInPeriod> GetReceivedUnitsStatistics(string interval)
        {
            IEnumerable<ReceivedUnitsInPeriod> result = new List<ReceivedUnitsInPeriod>();
            try
            {
                // The interval string reaches the repository unchanged, and any exception leaves
                // the empty list created above.
                result = _measureDataRepository.GetReceivedUnitsStatistics(interval);
            }
            catch { }
            return result;
        }

        public IEnumerable<DispatchedUnitsInPeriod> GetDispatchedUnitsStatistics(string interval)
        {
            IEnumerable<DispatchedUnitsInPeriod> result = new List<DispatchedUnitsInPeriod>();
            try
            {
                result = _measureDataRepository.GetDispatchedUnitsStatistics(interval);
            }
            catch { }
            return result;
        }

        public IEnumerable<PickedUnitsInPeriod> GetPickedUnitsStatistics(string interval)
        {
            IEnumerable<PickedUnitsInPeriod> result = new List<PickedUnitsInPeriod>();
            try
            {
                result = _measureDataRepository.GetPickedUnitsStatistics(interval);
            }
            catch { }
            return result;
        }

        public IEnumerable<PickingTimeInPeriod> GetPickingTimeStatistics(string interval)
        {
            IEnumerable<PickingTimeInPeriod> result = new List<PickingTimeInPeriod>();
            try
            {
                // Same pattern as the unit statistics: a thrown exception yields an empty sequence
                // rather than null.
                result = _measureDataRepository.GetPickingTimeStatistics(interval);
            }
            catch { }
            return result;
        }
    }
}
