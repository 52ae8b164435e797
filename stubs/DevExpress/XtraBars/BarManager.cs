// Stand-in for DevExpress BarManager: owns a form's bars and bar items, hands out item ids and routes item clicks (bars are not drawn).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarItems myItems;
        private readonly Bars myBars;
        private Bar myMainMenu;
        private int myMaxItemId;
        private int myInitCount;

        public BarManager()
        {
            myItems = new BarItems(this);
            myBars = new Bars(this);
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>Raised after any item of this manager is clicked (after the item's own ItemClick).</summary>
        public event ItemClickEventHandler ItemClick;

        private readonly System.Collections.Generic.Dictionary<Control, PopupMenu> myContextMenus = new System.Collections.Generic.Dictionary<Control, PopupMenu>();

        /// <summary>Raised before a context menu set by SetPopupContextMenu shows; handlers may cancel it or adjust its items.</summary>
        public event QueryShowPopupMenuEventHandler QueryShowPopupMenu;

        /// <summary>Makes a popup menu the context menu of a control: a right click raises QueryShowPopupMenu and, unless cancelled, shows it.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (control == null) return;
            if (myContextMenus.ContainsKey(control))
            {
                control.MouseUp -= ContextControl_MouseUp;
                myContextMenus.Remove(control);
            }
            if (menu == null) return;
            if (menu.Manager == null) menu.Manager = this;
            myContextMenus[control] = menu;
            control.MouseUp += ContextControl_MouseUp;
        }

        public PopupMenu GetPopupContextMenu(Control control)
        {
            PopupMenu menu;
            return control != null && myContextMenus.TryGetValue(control, out menu) ? menu : null;
        }

        private void ContextControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            Control control = (Control)sender;
            ShowContextMenu(control, control.PointToScreen(e.Location));
        }

        /// <summary>Raises QueryShowPopupMenu for the control's context menu and shows it unless cancelled; returns whether it showed.</summary>
        public bool ShowContextMenu(Control control, System.Drawing.Point screenPoint)
        {
            PopupMenu menu = GetPopupContextMenu(control);
            if (menu == null) return false;
            QueryShowPopupMenuEventArgs args = new QueryShowPopupMenuEventArgs(menu, control, screenPoint);
            if (QueryShowPopupMenu != null) QueryShowPopupMenu(this, args);
            if (args.Cancel) return false;
            menu.ShowPopup(screenPoint);
            return true;
        }

        /// <summary>The form (or container control) the bars belong to.</summary>
        public Control Form { get; set; }

        /// <summary>Image list used by ImageIndex of the items.</summary>
        public object Images { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BarItems Items { get { return myItems; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Bars Bars { get { return myBars; } }

        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();

        public Bar MainMenu
        {
            get { return myMainMenu; }
            set
            {
                myMainMenu = value;
                if (value != null && !myBars.Contains(value)) myBars.Add(value);
            }
        }

        public Bar StatusBar { get; set; }

        private BarDockControls myDockControls;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BarDockControls DockControls { get { return myDockControls ?? (myDockControls = new BarDockControls(this)); } }

        // Display settings of the bars and menus (bars are not drawn, so they are only stored).
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool ShowFullMenus { get; set; }
        public bool ShowFullMenusAfterDelay { get; set; } = true;
        public bool ShowScreenTipsInToolbars { get; set; } = true;
        public bool ShowShortcutInScreenTips { get; set; } = true;
        public bool LargeIcons { get; set; }
        public AnimationType MenuAnimationType { get; set; }

        /// <summary>Highest item id handed out or assigned so far.</summary>
        public int MaxItemId
        {
            get { return myMaxItemId; }
            set { myMaxItemId = value; }
        }

        /// <summary>A fresh item id, larger than every id in use.</summary>
        public int GetNewItemId()
        {
            foreach (BarItem item in myItems) if (item.Id >= myMaxItemId) myMaxItemId = item.Id + 1;
            return myMaxItemId++;
        }

        internal void OnItemAdded(BarItem item)
        {
            if (item.Id >= myMaxItemId) myMaxItemId = item.Id + 1;
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            if (ItemClick != null) ItemClick(this, e);
        }

        public bool IsLoading { get { return myInitCount > 0; } }

        public void BeginInit() { myInitCount++; }

        public void EndInit()
        {
            if (myInitCount > 0) myInitCount--;
        }

        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        private readonly DevExpress.XtraEditors.Repository.RepositoryItemCollection myRepositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

        /// <summary>Editors the bars' edit items use; held for the items that name them.</summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get { return myRepositoryItems; } }

        /// <summary>Whether the user may drag bars onto other toolbars; kept only (bars do not move here).</summary>
        public bool AllowMoveBarOnToolbar { get; set; } = true;
    }
}
