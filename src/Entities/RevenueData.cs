namespace Now.Entities
{
    /// <summary>Revenue of one hour: Date is the day number (IntDateTime.Date), Time the hour.</summary>
    public class RevenueData
    {
        public int Date { get; set; }
        public int Time { get; set; }
        public decimal Revenue { get; set; }
    }
}
