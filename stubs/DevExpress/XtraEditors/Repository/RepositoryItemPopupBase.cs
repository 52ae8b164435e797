// Stand-in for DevExpress RepositoryItemPopupBase: settings and events shared by editors with a drop-down.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        private readonly AppearanceObject myAppearanceDropDown = new AppearanceObject();

        public event System.EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;

        protected override ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Combo; }
        }

        public AppearanceObject AppearanceDropDown
        {
            get { return myAppearanceDropDown; }
        }

        public PopupBorderStyles PopupBorderStyle { get; set; } = PopupBorderStyles.Default;

        /// <summary>Key that opens or closes the drop-down (F4 by default).</summary>
        public KeyShortcut CloseUpKey { get; set; } = new KeyShortcut(System.Windows.Forms.Keys.F4);

        public bool ShowPopupShadow { get; set; } = true;
        /// <summary>Whether typing opens the drop-down at once.</summary>
        public bool ImmediatePopup { get; set; }

        /// <summary>Whether the drop-down can be resized.</summary>
        public bool PopupSizeable { get; set; } = true;

        /// <summary>Whether drop-down rows highlight under the mouse.</summary>
        public bool HotTrackItems { get; set; } = true;

        /// <summary>Whether the mouse wheel changes the value only with Ctrl held.</summary>
        public bool UseCtrlScroll { get; set; }

        /// <summary>Width of the drop-down; 0 means the editor's width.</summary>
        public int PopupWidth { get; set; }

        protected internal bool RaiseQueryPopUp(object sender)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(sender, e);
            return !e.Cancel;
        }

        protected internal bool RaiseQueryCloseUp(object sender)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (QueryCloseUp != null) QueryCloseUp(sender, e);
            return !e.Cancel;
        }

        protected internal void RaisePopup(object sender)
        {
            if (Popup != null) Popup(sender, System.EventArgs.Empty);
        }

        protected internal void RaiseCloseUp(object sender, CloseUpEventArgs e)
        {
            if (CloseUp != null) CloseUp(sender, e);
        }

        protected internal void RaiseClosed(object sender, ClosedEventArgs e)
        {
            if (Closed != null) Closed(sender, e);
        }
    }
}
