// Stand-in for DevExpress DXPopupMenu: a root DX menu; ShowPopup renders it as a WinForms ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public DXPopupMenu(string caption) : base(caption) { }

        /// <summary>Shows the menu at a point in the given control's client coordinates.</summary>
        public virtual void ShowPopup(Control control, Point pos)
        {
            OnBeforePopup();
            ContextMenuStrip strip = new ContextMenuStrip();
            Fill(strip.Items, this);
            if (strip.Items.Count == 0)
            {
                strip.Dispose();
                return;
            }
            strip.Closed += delegate { strip.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, pos);
        }

        private static void Fill(ToolStripItemCollection target, DXSubMenuItem source)
        {
            foreach (DXMenuItem item in source.Items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                ToolStripMenuItem mi = new ToolStripMenuItem(item.Caption, item.Image);
                mi.Enabled = item.Enabled;
                DXMenuCheckItem check = item as DXMenuCheckItem;
                if (check != null) mi.Checked = check.Checked;
                DXSubMenuItem sub = item as DXSubMenuItem;
                if (sub != null)
                {
                    sub.OnBeforePopup();
                    Fill(mi.DropDownItems, sub);
                }
                else
                {
                    DXMenuItem captured = item;
                    mi.Click += delegate { captured.OnClick(); };
                }
                target.Add(mi);
            }
        }
    }
}
