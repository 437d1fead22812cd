namespace Now.Entities
{
    /// <summary>Users registered in one hour: Date is the day number (IntDateTime.Date), Time the hour.</summary>
    public class RegistrationData
    {
        public int Date { get; set; }
        public int Time { get; set; }
        public long Users { get; set; }
    }
}
