// Stand-in for the maker's measures web-service client: only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DraririxSale.MeasuresService.Contracts
{
    /// <summary>One point of a series: StartTime, the dimension values of its group and the measure values.</summary>
    public class DataPoint : IEnumerable<DataPointValue>
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The value under the name, or null when the point has none.</summary>
        public object this[string name]
        {
            get { return name != null && _values.TryGetValue(name, out var value) ? value : null; }
            set { _values[name] = value; }
        }

        public IEnumerator<DataPointValue> GetEnumerator()
        {
            return _values.Select(v => new DataPointValue { Dimension = v.Key, Value = v.Value }).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class DataPointValue
    {
        public string Dimension { get; set; }
        public object Value { get; set; }
    }
}
