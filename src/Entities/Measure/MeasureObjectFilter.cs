namespace Now.Entities.Measure
{
    /// <summary>
    /// The label chosen for each grouping, or null where the rows are not narrowed. The first six
    /// are the measures service's groupings, the others the CSV groupings.
    /// </summary>
    public class MeasureObjectFilter
    {
        public string Region { get; set; }
        public string Site { get; set; }
        public string StockLocation { get; set; }
        public string StockType { get; set; }
        public string Team { get; set; }
        public string TeamCountry { get; set; }

        public string Regions { get; set; }
        public string Accounts { get; set; }
        public string ProductLines { get; set; }
        public string WHAStatus { get; set; }
        public string Teams { get; set; }
        public string TeamsReps { get; set; }
    }
}
