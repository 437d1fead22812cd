namespace Now.Entities.Measure
{
    /// <summary>
    /// Row and column labels of the summaries and flashes, with non-breaking spaces.
    /// </summary>
    public static class MeasureLabels
    {
        public const string Budget = "Budget";
        public const string LastYear = "Last\u00A0Year";
        public const string DiffValue = "Diff\u00A0$";
        public const string DiffPercentage = "Diff\u00A0%";
        public const string Yoy = "YoY\u00A0%";
    }
}
