/*
 * Produces randomly filled distribution-centre summaries for tests, with a now and a history
 * variant for both the general summary and the receiving breakdown. Each method creates its own
 * Random and draws quantities from fixed ranges. It sets every staff count to 10 and derives each
 * per-hour rate by dividing a total by its staff count.
 */
using Now.Entities;
using System;

namespace Now.Web.Tests
{
    public class RandomDataHelper
    {
        /// <summary>
        /// A non-empty locationCode halves every drawn quantity with integer division, so a draw of
        /// 999 becomes 499 and a total of 9990 becomes 4995.
        /// </summary>
        public static DistributionCenterSummary GetDistributionCenterSummaryNow(string locationCode)
        {
            DistributionCenterSummary summ = new DistributionCenterSummary();

            Random r = new Random();
            int divisor = 1;
            if (!string.IsNullOrEmpty(locationCode))
                divisor = 2;

            // The upper bound of Next is exclusive, so single quantities fall from 500 to 999 and
            // totals from 5000 to 9990 before the divisor is applied.
            summ.PickedQty = r.Next(500, 1000)/divisor;
            summ.PickedQtyTotal = r.Next(500, 1000)*10/divisor;

            summ.ReceivedQty = r.Next(500, 1000) / divisor;
            summ.ReceivedQtyTotal = r.Next(500, 1000) * 10 / divisor;

            summ.ConsignmentsDispatchedQty = r.Next(500, 1000) / divisor;
            summ.ConsignmentsDispatchedQtyTotal = r.Next(500, 1000) * 10 / divisor;

            summ.DispatchStaffQtyUsed = 10;
            summ.PickingStaffQtyUsed = 10;
            summ.ReceivingStaffQtyUsed = 10;

            // Each rate divides a total by its staff count of 10 before the decimal cast; for
            // example, a total of 7500 gives a rate of 750.
            summ.PickedQtyPerHour = (decimal)(summ.PickedQtyTotal / summ.PickingStaffQtyUsed);
            summ.ReceivingQtyPerHour = (decimal)(summ.ReceivedQtyTotal / summ.ReceivingStaffQtyUsed);
            summ.ConsignmentsDispatchedQtyPerHour = (decimal)(summ.ConsignmentsDispatchedQtyTotal / summ.DispatchStaffQtyUsed);

            return summ;
        }

        public static DistributionCenterSummary GetDistributionCenterSummaryHistory()
        {
            DistributionCenterSummary summ = new DistributionCenterSummary();

            Random r = new Random();
            // History ranges are larger and have no location halving: 20000 to 29999 for
            // quantities and 1000000 to 1999990 for totals.
            summ.PickedQty = r.Next(20000, 30000);
            summ.PickedQtyTotal = r.Next(100000, 200000) * 10;

            summ.ReceivedQty = r.Next(20000, 30000);
            summ.ReceivedQtyTotal = r.Next(100000, 200000) * 10;

            summ.ConsignmentsDispatchedQty = r.Next(20000, 30000);
            summ.ConsignmentsDispatchedQtyTotal = r.Next(100000, 200000) * 10;

            summ.DispatchStaffQtyUsed = 10;
            summ.PickingStaffQtyUsed = 10;
            summ.ReceivingStaffQtyUsed = 10;

            summ.ConsignmentsDispatchedQtyPerHour = (decimal)(summ.ConsignmentsDispatchedQtyTotal / summ.DispatchStaffQtyUsed);
            summ.PickedQtyPerHour = (decimal)(summ.PickedQtyTotal / summ.PickingStaffQtyUsed);
            summ.ReceivingQtyPerHour = (decimal)(summ.ReceivedQtyTotal / summ.ReceivingStaffQtyUsed);
            return summ;
        }

        public static DistributionCenterReceivingSummary GetDistributionCenterReceivingSummaryNow()
        {
            DistributionCenterReceivingSummary summ = new DistributionCenterReceivingSummary();

            Random r = new Random();

            // The overall received figures are drawn on their own and doubled, not summed from the
            // OB and supplier figures, so they need not equal OB plus supplier. ReceivedQty is an
            // even value from 1000 to 1998.
            summ.ReceivedQty = r.Next(500, 1000)*2;
            summ.ReceivedQtyTotal = r.Next(500, 1000) * 10 * 2;
            summ.ReceivingStaffQtyUsed = 10;
            
            summ.ReceivedObQty = r.Next(500, 1000);
            summ.ReceivedObQtyTotal = r.Next(500, 1000)*10;
            summ.ReceivingObStaffQtyUsed = 10;

            summ.ReceivedSupplierQty = r.Next(500, 1000);
            summ.ReceivedSupplierQtyTotal = r.Next(500, 1000)*10;
            summ.ReceivingSupplierStaffQtyUsed = 10;

            summ.ReceivingStaffQtyUsed = 10;
            summ.ReceivingObStaffQtyUsed = 10;
            summ.ReceivingSupplierStaffQtyUsed = 10;

            summ.ReceivingQtyPerHour = (decimal)(summ.ReceivedQtyTotal / summ.ReceivingStaffQtyUsed);
            summ.ReceivingObQtyPerHour = (decimal)(summ.ReceivedObQtyTotal / summ.ReceivingObStaffQtyUsed);
            summ.ReceivingSupplierQtyPerHour = (decimal)(summ.ReceivedSupplierQtyTotal / summ.ReceivingSupplierStaffQtyUsed);

            return summ;
        }

        public static DistributionCenterReceivingSummary GetDistributionCenterReceivingSummaryHistory()
        {
            DistributionCenterReceivingSummary summ = new DistributionCenterReceivingSummary();

            Random r = new Random();

            // Uses the same doubling as the now variant, giving ReceivedQty from 40000 to 59998
            // and its total from 400000 to 599980.
            summ.ReceivedQty = r.Next(20000, 30000)*2;
            summ.ReceivedQtyTotal = r.Next(20000, 30000) * 10*2;
            summ.ReceivingStaffQtyUsed = 10;

            summ.ReceivedObQty = r.Next(20000, 30000);
            summ.ReceivedObQtyTotal = r.Next(20000, 30000) * 10;
            summ.ReceivingObStaffQtyUsed = 10;

            summ.ReceivedSupplierQty = r.Next(20000, 30000);
            summ.ReceivedSupplierQtyTotal = r.Next(20000, 30000) * 10;
            summ.ReceivingSupplierStaffQtyUsed = 10;

            summ.ReceivingStaffQtyUsed = 10;
            summ.ReceivingObStaffQtyUsed = 10;
            summ.ReceivingSupplierStaffQtyUsed = 10;

            summ.ReceivingQtyPerHour = (decimal)(summ.ReceivedQtyTotal / summ.ReceivingStaffQtyUsed);
            summ.ReceivingObQtyPerHour = (decimal)(summ.ReceivedObQtyTotal / summ.ReceivingObStaffQtyUsed);
            summ.ReceivingSupplierQtyPerHour = (decimal)(summ.ReceivedSupplierQtyTotal / summ.ReceivingSupplierStaffQtyUsed);

            return summ;
        }
    }
}
