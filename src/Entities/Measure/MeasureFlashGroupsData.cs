/*
 * Holds two lists of measure tree nodes, Week and Mtd, plus the filter descriptions, and turns
 * them into a MeasureFlashGroupData for a chosen grouping. Normalize reshapes Week so that its
 * nodes, and their child nodes, follow the names and order of Mtd, with zero-valued clones filling
 * the gaps.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DraririxSale.MeasuresService.Contracts;

#endregion

namespace Now.Entities.Measure
{
    public class MeasureFlashGroupsData
    {
        public List<MeasureTreeNode> Week { get; set; }

        /// <summary>
        /// Rr has no public setter; it is assigned only through the Mtd setter.
        /// </summary>
        public List<MeasureTreeNode> Rr { get; private set; }

        private List<MeasureTreeNode> mtd;

        public List<MeasureTreeNode> Mtd
        {
            get
            {
                return mtd;
            }

            set
            {
                // Setting Mtd also points Rr at the same list, so changes made through one show
                // through the other.
                mtd = value;
                Rr = value;
            }
        }

        public IEnumerable<MeasureDescription> Filters { get; set; }

        /// <summary>
        /// None and All build the group data from Filters; every other grouping passes a fixed display
        /// name, so new grouping values need a case here or they throw.
        /// </summary>
        public MeasureFlashGroupData GroupBy(MeasureSummaryGrouppingTypes groupping, int week, int year)
        {
            string groupName;
            switch (groupping)
            {
                case MeasureSummaryGrouppingTypes.Region:
                    groupName = "Region";
                    break;
                case MeasureSummaryGrouppingTypes.Site:
                    groupName = "Web Site";
                    break;
                case MeasureSummaryGrouppingTypes.Team:
                    groupName = "Teams";
                    break;
                case MeasureSummaryGrouppingTypes.TeamCountry:
                    groupName = "Team Country";
                    break;
                case MeasureSummaryGrouppingTypes.StockLocation:
                    groupName = "Stock Locations";
                    break;
                case MeasureSummaryGrouppingTypes.StockType:
                // StockType and StockLocationType share the "Stock Types" name.
                case MeasureSummaryGrouppingTypes.StockLocationType:
                    groupName = "Stock Types";
                    break;
                case MeasureSummaryGrouppingTypes.All:
                case MeasureSummaryGrouppingTypes.None:
                    return new MeasureFlashGroupData(Filters, week, year, this);
                default:
                    throw new ArgumentOutOfRangeException("groupping");
            }

            return new MeasureFlashGroupData(groupName, week, year, this);
        }

        public void Normalize()
        {
            var normalizedWeek = new List<MeasureTreeNode>();
            // Walks Mtd in order, so the rebuilt Week follows Mtd's order; Week nodes with no
            // same-named Mtd node are dropped, and where names repeat in Week the first match is
            // used.
            foreach (var node in Mtd)
            {
                var nodeToNormalize = Week.FirstOrDefault(t => t.Name == node.Name);
                if (nodeToNormalize != null)
                {
                    // The kept node is changed in place: its children are replaced by a list
                    // shaped like the matching Mtd node's children.
                    nodeToNormalize.Nodes = NormalizeNodes(nodeToNormalize.Nodes, node.Nodes);
                    normalizedWeek.Add(nodeToNormalize);
                }
            }
            Week = normalizedWeek;
        }

        /// <summary>
        /// Returns one node per normalizeBy entry, in that order: the same-named node from
        /// normalizeNodes if there is one, else a zero-valued clone of the normalizeBy node; with
        /// normalizeNodes [y] and normalizeBy [x, y] the result is [zeroed x, y].
        /// </summary>
        private List<MeasureTreeNode> NormalizeNodes(List<MeasureTreeNode> normalizeNodes, List<MeasureTreeNode> normalizeBy)
        {
            var newNodes = new List<MeasureTreeNode>();

            foreach (var node in normalizeBy)
            {
                var index = normalizeNodes.FindIndex(t => t.Name == node.Name);
                newNodes.Add(index >= 0 ? normalizeNodes[index] : node.CloneWithZeroValues());
            }
            return newNodes;
        }
    }
}
