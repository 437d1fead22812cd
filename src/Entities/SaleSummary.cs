/*
 * Revenue, invoice count and item count summed for one sale value.
 */
namespace Now.Entities
{
    public class SaleSummary
    {
        public string Sale { get; set; }
        public decimal Revenue { get; set; }
        public long OrdersCount { get; set; }
        public long ItemsCount { get; set; }
    }
}
