using System.Collections.Generic;
using System.Linq;

namespace Now.Entities.Measure
{
    /// <summary>
    /// A named row of a measure tree: Data holds the row's values (an object[]), Nodes its child rows.
    /// </summary>
    public class MeasureTreeNode
    {
        public MeasureTreeNode(string name, string filter)
        {
            Name = name;
            Filter = filter;
            Nodes = new List<MeasureTreeNode>();
        }

        public string Name { get; set; }
        public string Filter { get; set; }
        public object Data { get; set; }
        public List<MeasureTreeNode> Nodes { get; set; }

        /// <summary>
        /// A deep copy of the node and its children in which every value of an object[] Data is 0.
        /// </summary>
        public MeasureTreeNode CloneWithZeroValues()
        {
            var values = Data as object[];
            return new MeasureTreeNode(Name, Filter)
            {
                Data = values == null ? Data : values.Select(v => (object)0m).ToArray(),
                Nodes = Nodes.Select(n => n.CloneWithZeroValues()).ToList()
            };
        }
    }
}
