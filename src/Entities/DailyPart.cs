namespace Now.Entities
{
    /// <summary>Revenue of one hour of the day, or up to the end of that hour in an accrual series.</summary>
    public class DailyPart
    {
        public int Hour { get; set; }
        public decimal Revenue { get; set; }
    }
}
