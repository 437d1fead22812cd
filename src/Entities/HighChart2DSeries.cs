using System.Collections.Generic;

namespace Now.Entities
{
    /// <summary>
    /// A named chart series of (X, Y) points.
    /// </summary>
    public class HighChart2DSeries<TX, TY>
    {
        public HighChart2DSeries()
        {
            Series = new List<SeriesData<TX, TY>>();
        }

        public string Name { get; set; }
        public List<SeriesData<TX, TY>> Series { get; set; }
    }

    public class SeriesData<TX, TY>
    {
        public TX X { get; set; }
        public TY Y { get; set; }
    }
}
