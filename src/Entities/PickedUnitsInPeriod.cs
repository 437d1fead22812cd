using System;

namespace Now.Entities
{
    /// <summary>Units picked in one interval (hour, day, week or month) starting at Period.</summary>
    public class PickedUnitsInPeriod
    {
        public DateTime Period { get; set; }
        public int Units { get; set; }
    }
}
