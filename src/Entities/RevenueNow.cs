namespace Now.Entities
{
    /// <summary>
    /// Revenue of a period (PerDay) with its orders and items, and the revenue of the last hour and
    /// minute up to the period's end or now.
    /// </summary>
    public class RevenueNow
    {
        public decimal PerDay { get; set; }
        public decimal PerHour { get; set; }
        public decimal PerMinute { get; set; }
        public long OrdersCount { get; set; }
        public long ItemsCount { get; set; }
        public decimal AvgOrder { get; set; }
    }
}
