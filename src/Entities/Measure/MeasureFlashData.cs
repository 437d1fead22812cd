using System.Collections.Generic;

namespace Now.Entities.Measure
{
    /// <summary>
    /// One flash block: its title, the row labels and the week, month-to-date and run-rate nodes.
    /// </summary>
    public class MeasureFlashData
    {
        public string Title { get; set; }
        public string[] Labels { get; set; }
        public MeasureFlashNode[] Nodes { get; set; }
    }

    public class MeasureFlashNode
    {
        public string Title { get; set; }
        public string[] Labels { get; set; }
        public List<object[]> Data { get; set; }
    }
}
