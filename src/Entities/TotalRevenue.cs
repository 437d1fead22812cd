/*
 * A period's revenue figures, together with their per-country and per-sale breakdowns.
 */
using System.Collections.Generic;

namespace Now.Entities
{
    public class TotalRevenue
    {
        public RevenueNow Now { get; set; }
        public IEnumerable<CountrySummary> Countries { get; set; }
        public IEnumerable<SaleSummary> Sales { get; set; }
    }
}
