namespace Now.Entities
{
    /// <summary>Orders dispatched in one hour of the day over the period asked.</summary>
    public class DispatchedOrdersForPeriod
    {
        public int Hour { get; set; }
        public int OrdersQty { get; set; }
    }
}
