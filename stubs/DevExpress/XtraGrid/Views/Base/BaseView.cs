// Stand-in for DevExpress BaseView: a view shown by a GridControl over the grid's data (DataController); base of column, grid and card views.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Export;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private readonly DataController myDataController = new DataController();
        private GridControl myGridControl;
        private int myUpdateCount;

        protected BaseView()
        {
            myDataController.ListChanged += delegate (object s, ListChangedEventArgs e) { OnDataListChanged(e); };
        }

        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>Border of the view inside its grid (painting only).</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        private readonly DevExpress.LookAndFeel.UserLookAndFeel myLookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel
        {
            get { return myLookAndFeel; }
        }

        /// <summary>The grid showing this view. Setting it does not make the view the grid's main view.</summary>
        public GridControl GridControl
        {
            get { return myGridControl; }
            set { myGridControl = value; }
        }

        /// <summary>The master view of a detail view; null for a grid's main view.</summary>
        public BaseView ParentView { get; internal set; }

        /// <summary>The pattern view a detail view was made from; null for a view made directly.</summary>
        public BaseView SourceView { get; internal set; }

        /// <summary>The relation (level) name a detail view shows; empty for a grid's main view.</summary>
        public string LevelName { get; internal set; } = string.Empty;

        public bool IsDetailView
        {
            get { return ParentView != null; }
        }

        /// <summary>The handle, in ParentView, of the master row a detail view shows; InvalidRowHandle otherwise.</summary>
        public int SourceRowHandle { get; internal set; } = DevExpress.XtraGrid.GridControl.InvalidRowHandle;

        public DataController DataController
        {
            get { return myDataController; }
        }

        public object DataSource
        {
            get { return myDataController.DataSource; }
        }

        /// <summary>Whether the view lets its cells be edited; a column view answers from OptionsBehavior.</summary>
        public virtual bool Editable
        {
            get { return true; }
        }

        public virtual int RowCount
        {
            get { return myDataController.RowCount; }
        }

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;

        protected internal virtual void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        protected internal virtual void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        protected internal virtual void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        protected internal virtual void RaiseClick(EventArgs e) { if (Click != null) Click(this, e); }
        protected internal virtual void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        protected internal virtual void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        protected internal virtual void RaiseKeyPress(KeyPressEventArgs e) { if (KeyPress != null) KeyPress(this, e); }

        /// <summary>Binds the view to the grid's data source.</summary>
        protected internal virtual void SetDataSource(object dataSource, string dataMember)
        {
            myDataController.SetDataSource(dataSource, dataMember);
        }

        protected virtual void OnDataListChanged(ListChangedEventArgs e)
        {
            Invalidate();
        }

        /// <summary>Re-reads the rows from the data source and repaints.</summary>
        public virtual void RefreshData()
        {
            myDataController.Refresh();
            Invalidate();
        }

        public virtual void Invalidate()
        {
            if (myUpdateCount == 0 && myGridControl != null) myGridControl.Invalidate();
        }

        /// <summary>Raised when the view's layout has changed (LayoutChanged, or EndUpdate closing an update).</summary>
        public event EventHandler Layout;

        public virtual void LayoutChanged()
        {
            Invalidate();
            if (Layout != null) Layout(this, EventArgs.Empty);
        }

        public void BeginUpdate() { myUpdateCount++; }

        public void EndUpdate()
        {
            if (myUpdateCount > 0 && --myUpdateCount == 0) LayoutChanged();
        }

        public virtual void BeginInit() { BeginUpdate(); }
        public virtual void EndInit() { EndUpdate(); }

        // Editing: views without in-place editors never edit; column views show the cell's editor control.
        public virtual bool IsEditing { get { return false; } }
        public virtual void ShowEditor() { }
        public virtual void HideEditor() { }
        public virtual void CloseEditor() { }
        public virtual bool PostEditor() { return true; }
        public virtual bool ValidateEditor() { return true; }

        // Painting and mouse handling used by the GridControl.
        protected internal virtual void Draw(Graphics g, Rectangle bounds) { }
        protected internal virtual void ProcessMouseDown(MouseEventArgs e) { }
        protected internal virtual void ProcessMouseUp(MouseEventArgs e) { }
        protected internal virtual void ProcessDoubleClick(MouseEventArgs e) { }
        protected internal virtual void ProcessKeyDown(KeyEventArgs e) { }
        protected internal virtual void ProcessKeyPress(KeyPressEventArgs e) { }
        /// <summary>Handles Tab (forward) or Shift+Tab inside the view; false lets the focus leave the grid.</summary>
        protected internal virtual bool ProcessTabKey(bool forward) { return false; }

        /// <summary>The visible data as text (columns and display texts), for export and printing.</summary>
        public virtual ExportTable CreateExportTable()
        {
            return new ExportTable();
        }

        public BaseExportLink CreateExportLink(IExportProvider provider)
        {
            return new BaseExportLink(this, provider);
        }

        /// <summary>Layout persistence is not kept by this stand-in: saving writes nothing and restoring keeps the current layout.</summary>
        public virtual void SaveLayoutToStream(System.IO.Stream stream) { }
        public virtual void RestoreLayoutFromStream(System.IO.Stream stream) { }
        public virtual void SaveLayoutToXml(string xmlFile) { }
        public virtual void RestoreLayoutFromXml(string xmlFile) { }
        public virtual void SaveLayoutToRegistry(string path) { }
        public virtual void RestoreLayoutFromRegistry(string path) { }

        public void ExportToText(string fileName) { CreateExportTable().WriteText(fileName, "\t"); }
        public void ExportToCsv(string fileName) { CreateExportTable().WriteText(fileName, ","); }
        public void ExportToHtml(string fileName) { CreateExportTable().WriteHtml(fileName); }
        public void ExportToXls(string fileName) { CreateExportTable().WriteXls(fileName); }
        public void ExportToXlsx(string fileName) { CreateExportTable().WriteXlsx(fileName); }
        public void ExportToRtf(string fileName) { CreateExportTable().WriteRtf(fileName); }
        public void ExportToPdf(string fileName) { CreateExportTable().WritePdf(fileName); }
        public void ExportToXml(string fileName) { CreateExportTable().WriteXml(fileName); }

        /// <summary>Posts the open editor; a ColumnView also commits the focused row's edit.</summary>
        public virtual bool UpdateCurrentRow() { return PostEditor(); }

        /// <summary>Gives the input focus to the grid showing this view; false when there is none or it can't take focus.</summary>
        public bool Focus() { return myGridControl != null && myGridControl.Focus(); }

        /// <summary>Opens the focused cell's editor for the key that asked for it.</summary>
        public void ShowEditorByKey(System.Windows.Forms.KeyEventArgs e) { ShowEditor(); }

        /// <summary>Opens the focused cell's editor for a typed character.</summary>
        public void ShowEditorByKeyPress(System.Windows.Forms.KeyPressEventArgs e) { ShowEditor(); }
    }
}
