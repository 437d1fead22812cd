using System;

namespace Now.Entities
{
    /// <summary>Orders dispatched in one interval (hour, day, week or month) starting at Period.</summary>
    public class DispatchedOrdersInPeriod
    {
        public DateTime Period { get; set; }
        public int OrdersQty { get; set; }
    }
}
