// Stand-in for DevExpress SplitContainerControl: two panels with a splitter (System.Windows.Forms.SplitContainer).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : SplitContainer
    {
        /// <summary>True puts the panels side by side; false stacks them.</summary>
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return (SplitFixedPanel)(int)base.FixedPanel; }
            set { base.FixedPanel = (FixedPanel)(int)value; }
        }

        /// <summary>Size of the fixed panel (Panel2 when it is the fixed one).</summary>
        public int SplitterPosition
        {
            get { return FixedPanel == SplitFixedPanel.Panel2 ? (Horizontal ? Width : Height) - SplitterDistance - SplitterWidth : SplitterDistance; }
            set
            {
                int total = Horizontal ? Width : Height;
                int d = FixedPanel == SplitFixedPanel.Panel2 ? total - value - SplitterWidth : value;
                if (d > Panel1MinSize && d < total - Panel2MinSize) SplitterDistance = d;
            }
        }
    }
}
