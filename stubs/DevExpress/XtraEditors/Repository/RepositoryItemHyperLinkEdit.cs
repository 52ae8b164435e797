// Stand-in for DevExpress RepositoryItemHyperLinkEdit: settings of a hyperlink editor (link colour, OpenLink event).
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private Color myLinkColor = Color.Blue;

        public RepositoryItemHyperLinkEdit()
        {
            Buttons.Clear();
        }

        /// <summary>Raised before the link is opened; Handled stops the default (starting EditValue as a process).</summary>
        public event OpenLinkEventHandler OpenLink;

        public Color LinkColor
        {
            get { return myLinkColor; }
            set { if (myLinkColor != value) { myLinkColor = value; OnPropertiesChanged(); } }
        }

        /// <summary>Caption shown instead of the value, when set.</summary>
        public string Caption { get; set; }

        protected override string GetDisplayTextCore(object value)
        {
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            return base.GetDisplayTextCore(value);
        }

        protected internal bool RaiseOpenLink(object sender, OpenLinkEventArgs e)
        {
            if (OpenLink != null) OpenLink(sender, e);
            return !e.Handled;
        }
    }
}
