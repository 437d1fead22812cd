using System;

namespace Now.Entities
{
    /// <summary>Units dispatched in one interval (hour, day, week or month) starting at Period.</summary>
    public class DispatchedUnitsInPeriod
    {
        public DateTime Period { get; set; }
        public int Units { get; set; }
    }
}
