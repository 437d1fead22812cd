// Stand-in for the maker's measures web-service client: only the members this project calls.
namespace DraririxSale.MeasuresService.Contracts
{
    /// <summary>A measure, or the budget of one (its Value being a budget prefix plus the measure's Value).</summary>
    public enum Kind
    {
        Measure,
        Budget
    }

    public enum MeasurePeriod
    {
        Day,
        Week,
        Month
    }

    /// <summary>A measure or dimension the service knows: display Name, Value to ask for it by, and its Kind.</summary>
    public class MeasureDescription
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public Kind Kind { get; set; }
    }

    /// <summary>A dimension value that the facts of a series must match.</summary>
    public class Coordinate
    {
        public Coordinate(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }
}
