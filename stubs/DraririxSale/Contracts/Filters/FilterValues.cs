// Stand-in for the maker's measures web-service client: only the members this project calls.
using System.Collections.Generic;

namespace DraririxSale.MeasuresService.Contracts.Filters
{
    public enum FilterType
    {
        Region,
        COM,
        StockLocation,
        StockType,
        Team,
        TeamCountry
    }

    /// <summary>The values a filter offers: display Name and the Value the facts carry.</summary>
    public class FilterValues : List<FilterValue>
    {
    }

    public class FilterValue
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
