/*
 * Plain holders for one country's revenue and its order and item counts.
 */
namespace Now.Entities
{
    public class CountrySummary
    {
        public string Country { get; set; }
        public decimal Revenue { get; set; }
        public long OrdersCount { get; set; }
        public long ItemsCount { get; set; }
    }
}
