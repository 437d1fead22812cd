using System.Collections.Generic;
using DraririxKernel.Date;

namespace Now.Repositories
{
    /// <summary>
    /// The 12 periods of a summary, the same periods a year earlier, and the actual and budget rows
    /// that the object filter leaves.
    /// </summary>
    public class MeasureDataSource
    {
        public Period[] Periods { get; set; }
        public Period[] LastYearPeriods { get; set; }
        public List<Dictionary<string, object>> Actual { get; set; }
        public List<Dictionary<string, object>> Budget { get; set; }
    }
}
