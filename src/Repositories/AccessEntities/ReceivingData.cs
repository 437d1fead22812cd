namespace Now.Repositories.AccessEntities
{
    /// <summary>Receiving of a period: receivedQty on its last day, the rest over the whole period.</summary>
    public class ReceivingData
    {
        public int receivedQty { get; set; }
        public int receivedQtyTotal { get; set; }
        public int staffQtyUsedTotal { get; set; }
        public decimal workHoursTotal { get; set; }
    }
}
