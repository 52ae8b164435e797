/*
 * Fakes scrolling by moving the panel's own child controls instead of a viewport. OnLayout adds
 * the current scroll offsets back to each visible child's edges to find the full content size. It
 * then sizes, shows and clamps the two scroll bars and the corner square. MoveControls shifts
 * every child by the change in bar values and records the new offsets. It raises a flag that makes
 * the layout pass it triggers return early.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Панель со скроллбарами для панелей больших размеров.
    /// </summary>
    public class ScrollPanel : PanelControl
    {
        /// <summary>
        /// Offsets already applied to the children; adding them back to a child's Right or Bottom
        /// gives its unscrolled position.
        /// </summary>
        private int myHPos;
        private int myVPos;
        private bool myMovingControls;

        private DevExpress.XtraEditors.VScrollBar vScrollBar;
        private DevExpress.XtraEditors.HScrollBar hScrollBar;
        private Panel corner;

        public ScrollPanel()
        {
            vScrollBar = new DevExpress.XtraEditors.VScrollBar();
            vScrollBar.SmallChange = 10;
            // Maximum and LargeChange start at 0, so the bars hold no range until the first layout
            // pass sets one.
            vScrollBar.LargeChange = vScrollBar.Maximum = 0;
            vScrollBar.Visible = false;
            vScrollBar.Scroll += new ScrollEventHandler(ScrollBar_Scroll);

            hScrollBar = new DevExpress.XtraEditors.HScrollBar();
            hScrollBar.SmallChange = 10;
            hScrollBar.LargeChange = hScrollBar.Maximum = 0;
            hScrollBar.Visible = false;
            hScrollBar.Scroll += new ScrollEventHandler(ScrollBar_Scroll);

            corner = new Panel();
            // 16 pixels is the bar thickness assumed throughout OnLayout.
            corner.Size = new Size(16, 16);
            corner.Visible = false;

            this.Controls.Add(vScrollBar);
            this.Controls.Add(hScrollBar);
            this.Controls.Add(corner);
        }

        private void MoveControls()
        {
            myMovingControls = true;
            SuspendLayout();

            // Example: myHPos 0 and bar value 30 give hDelta 30, so every child moves 30 pixels
            // left.
            int hDelta = hScrollBar.Value - myHPos;
            int vDelta = vScrollBar.Value - myVPos;

            foreach (Control ctrl in Controls)
            {
                if (ctrl != vScrollBar && ctrl != hScrollBar && ctrl != corner)
                {
                    ctrl.Left -= hDelta;
                    ctrl.Top -= vDelta;
                }
            }
            myHPos = hScrollBar.Value;
            myVPos = vScrollBar.Value;

            ResumeLayout();
            myMovingControls = false;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Returns when layout runs before the constructor has created the bars.
            if (vScrollBar == null)
                return;
            if (myMovingControls)
                return;
            int maxWidth = 0;
            int maxHeight = 0;
            foreach (Control ctrl in Controls)
            {
                if (ctrl != vScrollBar && ctrl != hScrollBar && ctrl != corner && ctrl.Visible)
                {
                    if (ctrl.Right + myHPos > maxWidth)
                        maxWidth = ctrl.Right + myHPos;
                    if (ctrl.Bottom + myVPos > maxHeight)
                        maxHeight = ctrl.Bottom + myVPos;
                }
            }
            int clientW = this.Width;
            int clientH = this.Height;
            // Each bar takes 16 pixels from the other direction, which can make the other bar
            // needed. Example: panel 200x200, content 250x190. Width overflows, so clientH becomes
            // 184, and 190 > 184 then also costs the vertical bar's 16 pixels.
            if (maxHeight > clientH)
                clientW -= 16;
            if (maxWidth > clientW)
            {
                clientH -= 16;
                if (clientW == this.Width && maxHeight > clientH)
                    clientW -= 16;
            }

            vScrollBar.Location = new Point(this.Width - 16, 0);
            vScrollBar.Size = new Size(16, clientH);
            vScrollBar.Maximum = maxHeight;
            vScrollBar.LargeChange = maxHeight > clientH ? clientH : maxHeight;
            // When content shrinks, the value is pulled back so the view ends at the content's
            // end. Example: Maximum 300, LargeChange 200, Value 150 becomes 100, and children
            // shift back 50 pixels.
            if (vScrollBar.Value + vScrollBar.LargeChange > vScrollBar.Maximum)
            {
                vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange;
                MoveControls();
            }
            vScrollBar.Visible = maxHeight > clientH;
            vScrollBar.BringToFront();

            hScrollBar.Location = new Point(0, this.Height - 16);
            hScrollBar.Size = new Size(clientW, 16);
            hScrollBar.Maximum = maxWidth;
            hScrollBar.LargeChange = maxWidth > clientW ? clientW : maxWidth;
            if (hScrollBar.Value + hScrollBar.LargeChange > hScrollBar.Maximum)
            {
                hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange;
                MoveControls();
            }
            hScrollBar.Visible = maxWidth > clientW;
            hScrollBar.BringToFront();

            corner.Location = new Point(this.Width - 16, this.Height - 16);
            corner.Visible = vScrollBar.Visible && hScrollBar.Visible;
            corner.BringToFront();
        }

        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            MoveControls();
        }

        /// <summary>
        /// Sets both bar values directly and then moves the children to match them.
        /// </summary>
        public void Scroll(int left, int top)
        {
            hScrollBar.Value = left;
            vScrollBar.Value = top;
            MoveControls();
        }
    }
}
