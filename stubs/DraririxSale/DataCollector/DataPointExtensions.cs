// Stand-in for the maker's measures web-service client: only the members this project calls.
using DraririxSale.MeasuresService.Contracts;

namespace DraririxSale.DataCollector.Extensions
{
    public static class DataPointExtensions
    {
        /// <summary>Sets the value under the name and returns the same point.</summary>
        public static DataPoint Set(this DataPoint point, string name, object value)
        {
            point[name] = value;
            return point;
        }
    }
}
