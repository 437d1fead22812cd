using System;

namespace Now.Entities
{
    /// <summary>Work hours spent picking in one interval (hour, day, week or month) starting at Period.</summary>
    public class PickingTimeInPeriod
    {
        public DateTime Period { get; set; }
        public decimal WorkHours { get; set; }
    }
}
