namespace Now.Repositories.AccessEntities
{
    /// <summary>Dispatch of a period: consignmentsDispatchedQty on its last day, the rest over the whole period.</summary>
    public class DispatchData
    {
        public int consignmentsDispatchedQty { get; set; }
        public int consignmentsDispatchedQtyTotal { get; set; }
        public int staffQtyUsedTotal { get; set; }
        public decimal workHoursTotal { get; set; }
    }
}
