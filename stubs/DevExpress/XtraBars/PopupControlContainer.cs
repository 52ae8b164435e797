// Stand-in for DevExpress PopupControlContainer: a panel of controls shown as a popup (hidden until ShowPopup).
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public class PopupControlContainer : DevExpress.XtraEditors.PanelControl
    {
        public PopupControlContainer()
        {
            Visible = false;
        }

        public PopupControlContainer(System.ComponentModel.IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        public BarManager Manager { get; set; }

        public new BorderStyles BorderStyle { get; set; }

        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }

        /// <summary>Shows the container at a screen point (in its parent's coordinates).</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (Parent != null) Location = Parent.PointToClient(screenPoint);
            Visible = true;
            BringToFront();
        }

        public void HidePopup()
        {
            Visible = false;
        }
    }
}
