// Stand-in for DevExpress GridControl: the control hosting a main view (and detail views) over a data source; paints simply, routes mouse and keys to its views and hosts their in-place editors.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DevExpress.LookAndFeel.UserLookAndFeel myLookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();

        /// <summary>Look and feel settings (painting is plain here).</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }

        /// <summary>Handle returned when no row applies.</summary>
        public const int InvalidRowHandle = -2147483648;
        /// <summary>Handle of the "new item" row.</summary>
        public const int NewItemRowHandle = -2147483647;
        /// <summary>Handle of the auto-filter row.</summary>
        public const int AutoFilterRowHandle = -2147483646;

        private BaseView myMainView;
        private BaseView myFocusedView;
        private object myDataSource;
        private string myDataMember = string.Empty;
        private readonly ViewRepositoryCollection myViews = new ViewRepositoryCollection();
        private readonly GridLevelTree myLevelTree = new GridLevelTree();
        private readonly RepositoryItemCollection myRepositoryItems = new RepositoryItemCollection();

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            TabStop = true;
            BackColor = SystemColors.Window;
            Size = new Size(400, 200);
        }

        /// <summary>The top-level view. Assigning a view registers it in Views and binds it to DataSource.</summary>
        public BaseView MainView
        {
            get { return myMainView; }
            set
            {
                if (myMainView == value) return;
                myMainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    value.ParentView = null;
                    if (!myViews.Contains(value)) myViews.Add(value);
                    value.SetDataSource(myDataSource, myDataMember);
                }
                myLevelTree.LevelTemplate = value;
                myFocusedView = value;
                Invalidate();
            }
        }

        /// <summary>Same as MainView.</summary>
        public BaseView DefaultView
        {
            get { return myMainView; }
        }

        /// <summary>The view that has focus (the main view unless focus moved into a detail view).</summary>
        public BaseView FocusedView
        {
            get { return myFocusedView ?? myMainView; }
            set
            {
                BaseView previous = FocusedView;
                myFocusedView = value;
                if (previous != FocusedView && FocusedViewChanged != null) FocusedViewChanged(this, new ViewFocusEventArgs(FocusedView, previous));
                Invalidate();
            }
        }

        /// <summary>All views created for this grid (main, detail and level templates).</summary>
        public ViewRepositoryCollection Views
        {
            get { return myViews; }
        }

        /// <summary>Designer name for Views.</summary>
        public ViewRepositoryCollection ViewCollection
        {
            get { return myViews; }
        }

        private GridControlNavigator myEmbeddedNavigator;

        /// <summary>Raised when FocusedView changes (e.g. focus moves into a detail view).</summary>
        public event ViewFocusEventHandler FocusedViewChanged;

        /// <summary>Raised after DataSource is assigned.</summary>
        public event EventHandler DataSourceChanged;

        /// <summary>Raised once, when the grid is first created on its form (part 027's debtor statement).</summary>
        public event EventHandler Load;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Load != null)
                Load(this, EventArgs.Empty);
        }

        /// <summary>True while the grid or an editor inside it has the input focus.</summary>
        public bool IsFocused { get { return ContainsFocus; } }

        /// <summary>The record navigator under the grid (shown when UseEmbeddedNavigator; not drawn here).</summary>
        public GridControlNavigator EmbeddedNavigator
        {
            get { return myEmbeddedNavigator ?? (myEmbeddedNavigator = new GridControlNavigator(this)); }
        }

        public bool UseEmbeddedNavigator { get; set; }

        /// <summary>The bar manager whose menus the grid's editors use (menus are plain here).</summary>
        public object MenuManager { get; set; }

        /// <summary>Finishes initialisation now: binds the main view to the data source.</summary>
        public void ForceInitialize()
        {
            if (myMainView != null) myMainView.SetDataSource(myDataSource, myDataMember);
        }

        public GridLevelTree LevelTree
        {
            get { return myLevelTree; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return myRepositoryItems; }
        }

        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return myDataSource; }
            set
            {
                myDataSource = value;
                if (myMainView != null) myMainView.SetDataSource(myDataSource, myDataMember);
                Invalidate();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
        }

        public string DataMember
        {
            get { return myDataMember; }
            set
            {
                myDataMember = value ?? string.Empty;
                if (myMainView != null) myMainView.SetDataSource(myDataSource, myDataMember);
                Invalidate();
            }
        }

        /// <summary>The view under a client point (only the main view is laid out here), or null.</summary>
        public BaseView GetViewAt(Point pt)
        {
            return ClientRectangle.Contains(pt) ? myMainView : null;
        }

        public void RefreshDataSource()
        {
            if (myMainView != null) myMainView.RefreshData();
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        public void BeginUpdate()
        {
            if (myMainView != null) myMainView.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (myMainView != null) myMainView.EndUpdate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (myMainView != null) myMainView.Draw(e.Graphics, r);
            ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus && !Focused) Focus();
            base.OnMouseDown(e);
            BaseView view = GetViewAt(e.Location);
            if (view == null) return;
            view.RaiseMouseDown(e);
            view.ProcessMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            BaseView view = GetViewAt(e.Location);
            if (view == null) return;
            view.RaiseMouseUp(e);
            view.ProcessMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            BaseView view = GetViewAt(e.Location);
            if (view != null) view.RaiseMouseMove(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            DevExpress.XtraGrid.Views.Grid.GridView view = myMainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null) view.RaiseGotFocus();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (FocusedView != null) FocusedView.RaiseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            BaseView view = GetViewAt(e.Location);
            if (view == null) return;
            view.RaiseDoubleClick(e);
            view.ProcessDoubleClick(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            BaseView view = FocusedView;
            if (view == null || e.Handled) return;
            view.RaiseKeyDown(e);
            if (!e.Handled) view.ProcessKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (FocusedView != null && !e.Handled) FocusedView.RaiseKeyPress(e);
            if (FocusedView != null && !e.Handled) FocusedView.ProcessKeyPress(e);
        }

        /// <summary>While a cell is edited, Tab moves between cells, and Enter and Escape go to the editor (or its open drop-down)
        /// rather than to the form's default buttons.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            BaseView view = FocusedView;
            if (view != null && view.IsEditing)
            {
                Keys key = keyData & Keys.KeyCode;
                if (key == Keys.Tab && (keyData & (Keys.Control | Keys.Alt)) == Keys.None && view.ProcessTabKey((keyData & Keys.Shift) == Keys.None)) return true;
                DevExpress.XtraGrid.Views.Base.ColumnView columnView = view as DevExpress.XtraGrid.Views.Base.ColumnView;
                if ((keyData == Keys.Enter || keyData == Keys.Escape) && columnView != null)
                {
                    DevExpress.XtraEditors.PopupBaseEdit popup = columnView.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit;
                    if (popup != null && popup.IsPopupOpen)
                    {
                        if (keyData == Keys.Enter) popup.ClosePopup(); else popup.CancelPopup();
                        return true;
                    }
                    return columnView.CloseEditorAndFocusGrid(keyData == Keys.Enter);
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>Leaving the grid posts and closes the cell being edited.</summary>
        protected override void OnLeave(EventArgs e)
        {
            if (FocusedView != null) FocusedView.CloseEditor();
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BaseView v in myViews) v.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
