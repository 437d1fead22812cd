using System.Collections.Generic;
using DraririxSale.MeasuresService.Contracts;

namespace Now.Entities.Measure
{
    /// <summary>
    /// The series read from the measures service, one list of points per dimension set.
    /// </summary>
    public class MeasureServiceDataSource
    {
        public List<List<DataPoint>> Current { get; set; }
        public List<List<DataPoint>> Budget { get; set; }
        public List<List<DataPoint>> LastYear { get; set; }
    }
}
