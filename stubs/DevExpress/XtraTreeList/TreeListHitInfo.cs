// Stand-in for DevExpress TreeListHitInfo: the node and column found at a point of a TreeList (see TreeList.CalcHitInfo).
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        /// <summary>The node of the row at the point, or null over the header or the empty area.</summary>
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public Point HitPoint { get; set; }
    }
}
