using System;

namespace Now.Entities
{
    /// <summary>Units received in one interval (hour, day, week or month) starting at Period.</summary>
    public class ReceivedUnitsInPeriod
    {
        public DateTime Period { get; set; }
        public int Units { get; set; }
    }
}
