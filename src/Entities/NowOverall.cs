/*
 * Plain holders for a period's per-country rows, overall statistics and per-sale figures, with no
 * logic of their own.
 */
using System;
using System.Collections.Generic;

namespace Now.Entities
{
    /// <summary>
    /// The Now dashboard of a period: the figures per country and the overall statistics.
    /// </summary>
    public class NowOverall
    {
        /// <summary>
        /// Null until assigned, since no constructor creates the list.
        /// </summary>
        public List<CountryOverall> Countries { get; set; }
        public RevenueNow Statistics { get; set; }
    }

    public class CountryOverall
    {
        public string CountryID { get; set; }
        /// <summary>
        /// Stored as given; nothing here sums it from the item and delivery figures.
        /// </summary>
        public decimal TotalRevenueNoTax { get; set; }
        public decimal RevenueGM { get; set; }
        public decimal RevenueGMValue { get; set; }
        public decimal ItemsRevenueNoTax { get; set; }
        public decimal ItemsCost { get; set; }
        public decimal ItemsGM { get; set; }
        public decimal DeliveryChargeNoTax { get; set; }
        public decimal DeliveryCost { get; set; }
        public decimal DeliveryGM { get; set; }
        /// <summary>
        /// Counts are long, as in CountrySummary.
        /// </summary>
        public long Items { get; set; }
        public long Payments { get; set; }
    }

    public class SaleOverall
    {
        /// <summary>
        /// Guid.Empty when never set.
        /// </summary>
        public Guid SaleID { get; set; }
        public string SaleName { get; set; }
        public decimal ItemsRevenueNoTax { get; set; }
        public decimal ItemsCost { get; set; }
        public decimal ItemsGM { get; set; }
        public decimal DeliveryCost { get; set; }
        public decimal RevenueGM { get; set; }
        public decimal RevenueGMValue { get; set; }
    }
}
