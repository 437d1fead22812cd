namespace Now.Entities
{
    /// <summary>
    /// Received, picked and dispatched units of a period: the period's figure, the total, the staff
    /// used and the units per work hour.
    /// </summary>
    public class DistributionCenterSummary
    {
        public int ReceivedQty { get; set; }
        public int ReceivedQtyTotal { get; set; }
        public int ReceivingStaffQtyUsed { get; set; }
        public decimal ReceivingQtyPerHour { get; set; }

        public int PickedQty { get; set; }
        public int PickedQtyTotal { get; set; }
        public int PickingStaffQtyUsed { get; set; }
        public decimal PickedQtyPerHour { get; set; }

        public int ConsignmentsDispatchedQty { get; set; }
        public int ConsignmentsDispatchedQtyTotal { get; set; }
        public int DispatchStaffQtyUsed { get; set; }
        public decimal ConsignmentsDispatchedQtyPerHour { get; set; }
    }

    /// <summary>
    /// Received units of a period: all types, "Own Buy" (Ob) and "Supplier".
    /// </summary>
    public class DistributionCenterReceivingSummary
    {
        public int ReceivedQty { get; set; }
        public int ReceivedQtyTotal { get; set; }
        public int ReceivingStaffQtyUsed { get; set; }
        public decimal ReceivingQtyPerHour { get; set; }

        public int ReceivedObQty { get; set; }
        public int ReceivedObQtyTotal { get; set; }
        public int ReceivingObStaffQtyUsed { get; set; }
        public decimal ReceivingObQtyPerHour { get; set; }

        public int ReceivedSupplierQty { get; set; }
        public int ReceivedSupplierQtyTotal { get; set; }
        public int ReceivingSupplierStaffQtyUsed { get; set; }
        public decimal ReceivingSupplierQtyPerHour { get; set; }
    }
}
